/*
 * Drives one role's Unity model from a per-frame RoleViewProperty. Init binds the GameObject,
 * loads the animator controller and an optional skin material from caches, and records each clip's
 * length in animation frames. Update then runs each frame, copying layer, flip, scale, position
 * and shake onto the transform and scrubbing the paused Animator to the logic frame. GameEndLogic
 * gates Update: once the fight has a result, it plays a single win or lose clip for uniqueID 1 and
 * 2 and leaves the Animator running freely from then on. LinkEffect draws the throw line.
 */
using AssetBundles;
using Game;
using Game.Util;
using System.Collections.Generic;
using UnityEngine;
namespace GameView
{
	public class ViewObj
	{
		public Animator animator;

		public Transform transform;

		public GameObject gameGo;

		public ThrowLinkBehaviour lineRenderer;

		private Transform[] gameTransforms;

		/// <summary>
		/// Horizontal shake offset in game units. It is 0 without shake, then alternates 200 and
		/// -200 on successive frames while roleView.isShake holds.
		/// </summary>
		private int shark;

		public bool bShine;

		public int depth;

		public uint curFrame;

		public uint uniqueID;

		public uint playerID;

		public GameSize szBody;

		public string strResName;

		public string strSkinName;

		public string sActName;

		public GamePos viewPos;

		/// <summary>
		/// Becomes false once GameEndLogic starts the end clip; from then on Update stops right
		/// after the gate.
		/// </summary>
		private bool bRunLogic = true;

		/// <summary>
		/// Taken as an absolute value so flipping only ever comes from negating x. Update and
		/// CleanCache scale from this value, not from the current scale.
		/// </summary>
		private float originalscale = 1f;

		/// <summary>
		/// Maps clip name to length in animation frames. Init fills it once, and the first clip
		/// wins when names repeat.
		/// </summary>
		private Dictionary<string, int> dicAni = new Dictionary<string, int>();

		public virtual void Init(uint playerID, uint uniqueID, GameObject obj, string resName, string skinName, GameSize szBody, int skinColor)
		{
			SkinnedMeshRenderer component = obj.GetComponent<SkinnedMeshRenderer>();
			// skinColor 0 keeps the mesh's own material. Otherwise the cached material is applied
			// only when Unity's bool conversion reports a live object.
			if (skinColor != 0)
			{
				string path = RoleJsonDataCache.PrefabPath(resName) + "Materials/" + skinName + "_" + skinColor + "p.mat";
				Object cached = Singleton<STCSharpCallLua>.instance.TryGetFromCache(path);
				if (cached)
				{
					component.material = (cached as Material);
				}
			}
			this.szBody = szBody;
			shark = 0;
			// Reset to 0 so the changeDepth(9) at the end of Init always sees a different value
			// and rewrites every child's layer.
			depth = 0;
			strResName = resName;
			strSkinName = skinName;
			gameGo = obj;
			originalscale = Mathf.Abs(gameGo.transform.localScale.x);
			lineRenderer = gameGo.GetComponentInChildren<ThrowLinkBehaviour>();
			if (lineRenderer != null)
			{
				// Collapses the throw line onto the origin until LinkEffect positions it.
				lineRenderer.lineRenderer.SetPositions(new Vector3[2]
				{
					new Vector3(0f, 0f, 0f),
					new Vector3(0f, 0f, 0f)
				});
			}
			animator = gameGo.GetComponent<Animator>();
			string assetBundlePath = RoleJsonDataCache.PrefabPath(resName) + resName + ".controller";
			object assetCache = MonoSingleton<AssetBundleManager>.Instance.GetAssetCache(assetBundlePath);
			animator.runtimeAnimatorController = null;
			animator.runtimeAnimatorController = (assetCache as RuntimeAnimatorController);
			transform = gameGo.transform;
			gameTransforms = gameGo.GetComponentsInChildren<Transform>();
			this.playerID = playerID;
			this.uniqueID = uniqueID;
			AnimationClip[] animationClips = animator.runtimeAnimatorController.animationClips;
			int num = animationClips.Length;
			for (int i = 0; i < num; i++)
			{
				AnimationClip animationClip = animationClips[i];
				if (!(animationClip == null))
				{
					animationClip.wrapMode = WrapMode.Loop;
					if (!dicAni.ContainsKey(animationClip.name))
					{
						// Length in animation frames: a 0.5 s clip with an ANIFPS of 30 would
						// store 15.
						dicAni.Add(animationClip.name, Mathf.RoundToInt(animationClip.length * Fps.ANIFPS));
					}
				}
			}
			changeDepth(9);
		}

		/// <summary>
		/// Sets the layer on every transform captured at Init, and skips the walk when the value is
		/// unchanged. Children added after Init are not covered.
		/// </summary>
		private void changeDepth(int nextDepth)
		{
			if (nextDepth != depth)
			{
				foreach (Transform child in gameTransforms)
				{
					child.gameObject.layer = nextDepth;
				}
			}
			depth = nextDepth;
		}

		public virtual void Update(RoleViewProperty roleView, bool bJump, GameViewManager viewManager, GameData gameData, uint currentFrameCount)
		{
			// Copied before the gate so they stay current even after the end clip takes over.
			viewPos = roleView.pos;
			curFrame = roleView.curFrame;
			// Returns false once the end clip plays, which skips all the logic-driven pose, scale
			// and position below.
			if (!GameEndLogic(gameData, roleView, currentFrameCount))
			{
				return;
			}
			sActName = roleView.sActName;
			changeDepth(roleView.depth);
			if (roleView.BaoAddFrame > 0 && !bShine)
			{
				bShine = true;
			}
			if (roleView.BaoAddFrame <= 0 && bShine)
			{
				bShine = false;
			}
			if (animator != null)
			{
				int clipLength = GetClipLength(roleView.sActName);
				// Unknown clips return 0 and are not scrubbed, which also keeps the division below
				// from dividing by zero.
				if (clipLength != 0)
				{
					// Converts the logic frame index into animation frames and then into a 0..1
					// fraction. With actIndex 10, ANIFPS 30 and FLAFPS 60 that is 5 frames, 0.25
					// of a 20-frame clip. Values past the end clamp to 1.
					float normalizedTime = 1f * ((float)roleView.actIndex * (float)Fps.ANIFPS / (float)Fps.FLAFPS) / (float)clipLength;
					normalizedTime = ((normalizedTime <= 1f) ? normalizedTime : 1f);
					// Speed 0 freezes the Animator so the pose changes only through this call.
					// stand is left running only while speed is exactly 1, and frames 0 and 1 are
					// never scrubbed.
					if (roleView.curFrame > 1 && ((roleView.sActName != "stand") || animator.speed != 1f))
					{
						animator.Play(roleView.sActName, -1, normalizedTime);
						animator.speed = 0f;
					}
				}
			}
			if (!roleView.isShake)
			{
				shark = 0;
			}
			else if (shark == 0)
			{
				shark = 200;
			}
			if (roleView.rotationZ != 0)
			{
				transform.localEulerAngles = new Vector3(0f, (float)((roleView.isFlipX ? 1 : (-1)) * (((roleView.rotationY == -1) ? 0 : roleView.rotationY) + 180)), (float)((roleView.isFlipX ? 1 : (-1)) * roleView.rotationZ) * 0.01f);
			}
			else
			{
				transform.localEulerAngles = new Vector3(0f, 180f, 0f);
			}
			transform.localEulerAngles = roleView.vecRotation;
			// scale is a percentage: 120 with originalscale 1 gives 1.2 on each axis, and x
			// becomes -1.2 when isFlipX is set.
			transform.localScale = new Vector3(roleView.isFlipX ? (-originalscale * (float)roleView.scale / 100f) : (originalscale * (float)roleView.scale / 100f), originalscale * (float)roleView.scale / 100f, originalscale * (float)roleView.scale / 100f);
			// The shake offset is added before dividing by Fps.SCALE, so it is measured in game
			// units like pos.
			transform.localPosition = new Vector3(((float)roleView.pos.x + (float)shark) * 1f / Fps.SCALE, (float)roleView.pos.y * 1f / Fps.SCALE, (float)roleView.pos.z * 1f / Fps.SCALE);
			if (roleView.isShake)
			{
				// Negated after use so the next frame shakes the other way.
				shark = -shark;
			}
			if (lineRenderer != null)
			{
				LinkEffect(gameData);
			}
		}

		/// <summary>
		/// Draws a line only for a thrown object with bLink set. The line runs from the parent's
		/// link point whose name equals this object's sJsName, placed by the parent's flip, to this
		/// object's position plus vecLink with x mirrored by FlipX. If several points match, the
		/// last one sets the positions.
		/// </summary>
		public void LinkEffect(GameData gameData)
		{
			GameObjData roleByID = GameLogicManager.GetRoleByID(uniqueID, gameData.lsGameObj);
			if (roleByID.gameObjPropery.roleSubType == RoleSubType.RoleSubTypeThrow && roleByID.gameObjPropery.bLink)
			{
				GameObjData roleByID2 = GameLogicManager.GetRoleByID(roleByID.gameObjPropery.parentID, gameData.lsGameObj);
				// With no parent or no link list, the line keeps its previous positions.
				if (roleByID2 != null && roleByID2.gameObjFrameData.lsThrowLinkPos != null)
				{
					for (int i = 0; i < roleByID2.gameObjFrameData.lsThrowLinkPos.Count; i++)
					{
						if (roleByID.gameObjPropery.sJsName == roleByID2.gameObjFrameData.lsThrowLinkPos[i].name)
						{
							Vector3[] positions = new Vector3[2];
							GamePos posGame = GameMath.LocalPos(roleByID2.gameObjPropery.pos, roleByID2.gameObjFrameData.lsThrowLinkPos[i].pos, roleByID2.gameObjPropery.isFlipX);
							positions[0] = ViewUtil.GamePosToUnityPos(posGame) + new Vector3(0f, 0f, 0f);
							positions[1] = ViewUtil.GamePosToUnityPos(roleByID.gameObjPropery.pos) + new Vector3((float)roleByID.FlipX() * lineRenderer.vecLink.x, lineRenderer.vecLink.y, lineRenderer.vecLink.z) + new Vector3(0f, 0f, 0f);
							lineRenderer.lineRenderer.SetPositions(positions);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true while Update should keep driving the pose. Only uniqueID 1 and 2 react, and
		/// only once resultState is decided, sActName is stand and isflipX equals
		/// isRightSideByEnemy. Here sActName still holds the value set on the previous Update.
		/// </summary>
		public bool GameEndLogic(GameData gameManager, RoleViewProperty roleView, uint currentFrameCount)
		{
			if (!bRunLogic)
			{
				// After the end clip starts, each call only keeps the Animator speed at curFps /
				// VIEWFPS.
				animator.speed = 1f * (float)gameManager.curFps / Fps.VIEWFPS;
				return bRunLogic;
			}
			if (uniqueID > 2 || gameManager.resultState == GameResultState.UnDefine || gameManager.resultState == GameResultState.GAMEING)
			{
				return bRunLogic;
			}
			GameObjData roleByID = GameLogicManager.GetRoleByID(uniqueID, gameManager.lsGameObj);
			if (sActName != "stand" || roleByID.gameObjPropery.isflipX != roleByID.gameObjPropery.isRightSideByEnemy)
			{
				return bRunLogic;
			}
			// Flip and scale are applied here because Update returns before its own scale step
			// once this method reports false.
			transform.localScale = new Vector3(roleView.isFlipX ? (-originalscale * (float)roleView.scale / 100f) : (originalscale * (float)roleView.scale / 100f), originalscale * (float)roleView.scale / 100f, originalscale * (float)roleView.scale / 100f);
			string text = "";
			if (uniqueID == 1)
			{
				text = ((gameManager.resultState != GameResultState.LeftWin) ? "lose" : "win");
			}
			if (uniqueID == 2)
			{
				text = ((gameManager.resultState != GameResultState.RightWin) ? "lose" : "win");
			}
			// A losing role waits until currentFrameCount reaches LOGIC * FIGHTDURATION, while a
			// winner plays at once.
			if (Fps.LOGIC * Fps.FIGHTDURATION > (long)currentFrameCount && text == "lose")
			{
				return bRunLogic;
			}
			if (text == "win")
			{
				int num = 1;
				// Counts consecutive files voice_win1, voice_win2 and so on; num ends one past the
				// last file found.
				while (true)
				{
					string bundlePath = $"{RoleJsonDataCache.PrefabPath(strResName)}sound/voice_win{num}.mp3";
					if (!MonoSingleton<AssetBundleManager>.Instance.isFileExists(bundlePath))
					{
						break;
					}
					num++;
				}
				// Random.Range with ints excludes the upper bound. With voice_win1 and voice_win2
				// present, num is 3 and 0, 1 or 2 is drawn; 0 plays the unnumbered voice_win.
				num = Random.Range(0, num);
				if (num == 0)
				{
					MonoSingleton<AudioController>.Instance.SoundPlay(RoleJsonDataCache.PrefabPath(strResName) + "sound/voice_win.mp3", 1f, null, AudioController.OnlyType.Non);
				}
				else
				{
					MonoSingleton<AudioController>.Instance.SoundPlay($"{RoleJsonDataCache.PrefabPath(strResName)}sound/voice_win{num}.mp3", 1f, null, AudioController.OnlyType.Non);
				}
			}
			sActName = text;
			animator.Play(text, -1, 0f);
			animator.speed = 1f * (float)gameManager.curFps / Fps.VIEWFPS;
			bRunLogic = false;
			return bRunLogic;
		}

		public int GetClipLength(string clip)
		{
			int value = 0;
			if (dicAni.TryGetValue(clip, out value))
			{
				return value;
			}
			return 0;
		}

		/// <summary>
		/// Restores the prefab's uniform scale, dropping any flip, and collapses the throw line.
		/// </summary>
		public void CleanCache()
		{
			gameGo.transform.localScale = new Vector3(originalscale, originalscale, originalscale);
			if (lineRenderer != null)
			{
				lineRenderer.lineRenderer.SetPositions(new Vector3[2]
				{
					Vector3.zero,
					Vector3.zero
				});
			}
		}
	}
}
