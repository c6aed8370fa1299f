/*
 * Positions the main and upper cameras once per game frame so that both fighters stay in view.
 * Init must run first: it finds both cameras by scene object name and sets the orthographic size.
 * Update reads the first two entries of the game data and view lists and builds a horizontal span
 * and a vertical center from them. It moves the camera only when the span's center leaves a dead
 * zone, clamps it to the stage, and adds the ShakeManager offset. CleanCache makes the next Update
 * snap to the fighters instead of easing.
 */
using Game.Util;
using GameView;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class CameraManager
    {
        ~CameraManager()
        {
            Fps.Log("Release:CameraManager");
        }
        public void Init()
        {
            myCamera = GameObject.Find("Main Camera").gameObject.GetComponent<Camera>();
            upCamera = GameObject.Find("UpCamera").gameObject.GetComponent<Camera>();
            upTransform = upCamera.gameObject.transform;
            myTransform = myCamera.gameObject.transform;
            // Half-height chosen so the visible width is cameraWidth / Fps.SCALE world units. On
            // 1920x1080 the size is 1080 * cameraWidth / (3840 * SCALE), and 2 * size * 1920/1080
            // gives cameraWidth / SCALE.
            myCamera.orthographicSize = Screen.height * MonoSingleton<CameraPropery>.Instance.cameraWidth * 1.0F / (2.0F * Fps.SCALE * Screen.width);
        }
        /// <summary>
        /// Last frame handled; Update works only when a larger count arrives.
        /// </summary>
        private uint _curFrameCount;
        public float fheigh = 0.0F;
        public int centerY = 0;
        public Camera myCamera;
        public Camera upCamera;
        Transform myTransform;
        Transform upTransform;
        public ShakeManager shakeManager = new ShakeManager();
        /// <summary>
        /// While true, the next Update puts the camera straight on the fighters' center and skips
        /// the dead zone.
        /// </summary>
        public bool firstInit = true;
        public float widthDis = 0.4F;
        public void CleanCache()
        {
            shakeManager.CleanCache();
            centerY = 0;
            _curFrameCount = 0;
            firstInit = true;
        }
        public void Update(GameViewManager viewManager, GameData gameData, uint curFrameCount)
        {
            if (_curFrameCount < curFrameCount)
            {
                List<GameObjData> lsObjData = gameData.lsGameObj;
                if (lsObjData != null && lsObjData.Count >= 2 && viewManager.lsViewOjb.Count >= 2)
                {
                    int leftX = 0;
                    int rightX = 0;
                    GameObjData obj0 = lsObjData[0];
                    GameObjData obj1 = lsObjData[1];
                    ViewObj va = viewManager.lsViewOjb[0];
                    ViewObj vb = viewManager.lsViewOjb[1];
                    // Span runs from the left body's left edge to the right body's right edge;
                    // when both x values are equal, body widths are left out.
                    if (va.viewPos.x < vb.viewPos.x)
                    {
                        leftX = va.viewPos.x - va.szBody.width / 2;
                        rightX = vb.viewPos.x + vb.szBody.width / 2;
                    }
                    else if (va.viewPos.x > vb.viewPos.x)
                    {
                        leftX = vb.viewPos.x - vb.szBody.width / 2;
                        rightX = va.viewPos.x + va.szBody.width / 2;
                    }
                    else
                    {
                        leftX = va.viewPos.x;
                        rightX = vb.viewPos.x;
                    }
                    var CameraConfigData = MonoSingleton<CameraPropery>.Instance;
                    float camWidth = CameraConfigData.cameraWidth;
                    myCamera.orthographicSize = Screen.height * camWidth * 1.0F / (2.0F * Fps.SCALE * Screen.width);
                    // Perspective vertical field of view that matches the orthographic half-height
                    // at distance |z|: 2 * atan(halfHeight / |z|), in degrees.
                    myCamera.fieldOfView = (Mathf.Atan(Screen.height * camWidth * 1.0F / (2.0F * Fps.SCALE * Screen.width) / Math.Abs(myTransform.position.z)) * 180.0F / 3.1415926F * 2.0F);
                    upCamera.fieldOfView = myCamera.fieldOfView;
                    float camMin = camWidth / 2.0F;
                    // Half a view width in from each stage end, so the view never passes 0 or
                    // MAX_LENGTH; both limits are shifted by the shake offset and scaled below.
                    float camMax = Fps.MAX_LENGTH - camWidth / 2.0F;
                    // Integer division runs before the float conversion, so leftX 1 and rightX 4
                    // give 2.
                    float centerX = ((leftX + rightX) / 2);
                    float camMaxP = ((shakeManager.posShake.x + camMax) / Fps.SCALE);
                    float camMinP = ((shakeManager.posShake.x + camMin) / Fps.SCALE);
                    fheigh = CameraConfigData.cameraHeigh;
                    // A ground equal to Fps.DFT_INT_VALUE1 counts as 0. The sum is scaled by 0.4 /
                    // 2, so y values 100 and 200 with ground 0 give 60.
                    centerY = (int)((va.viewPos.y + (obj0.gameObjFrameData.ground == Fps.DFT_INT_VALUE1 ? 0 : obj0.gameObjFrameData.ground) + vb.viewPos.y + (obj1.gameObjFrameData.ground == Fps.DFT_INT_VALUE1 ? 0 : obj1.gameObjFrameData.ground)) * 0.4F / 2.0F);
                    float tarX = myTransform.position.x;
                    // Dead zone shrinks as the fighters spread: with widthDis 0.4, a gap of 0
                    // gives 0.4 and a gap of half VIEW_MAXLENGTH gives 0.2.
                    float dis = widthDis * (Fps.VIEW_MAXLENGTH - Math.Abs(rightX - leftX)) / Fps.VIEW_MAXLENGTH;
                    if (firstInit)
                    {
                        tarX = ((shakeManager.posShake.x + centerX) / Fps.SCALE);
                    }
                    else
                    {
                        // Outside the dead zone the camera moves just far enough to put the center
                        // on its edge; inside it, tarX keeps the current x.
                        if ((shakeManager.posShake.x + centerX) / Fps.SCALE - myTransform.position.x > dis)
                        {
                            tarX = (shakeManager.posShake.x + centerX) / Fps.SCALE - dis;
                        }
                        else if (myTransform.position.x - (shakeManager.posShake.x + centerX) / Fps.SCALE>dis)
                        {
                            tarX = (shakeManager.posShake.x + centerX) / Fps.SCALE + dis;
                        }
                       
                    }
                    // Clamping comes after following, so the stage limits win over the dead zone.
                    tarX = tarX > camMaxP ? camMaxP : (tarX < camMinP ? camMinP : tarX);
                    Vector3 vecPos = new Vector3(tarX, (shakeManager.posShake.y + centerY) / Fps.SCALE + fheigh,
                        myCamera.gameObject.transform.position.z);
                    myTransform.position = vecPos;
                    upTransform.position = vecPos;
                    firstInit = false;
                }
                
            }
            // Stored even when the lists are too short, so the frame still counts as handled.
            _curFrameCount = curFrameCount;
        }

        public void onUpdateShake()
        {
            shakeManager.updateShake();
        }
        public void onAddShake(string str)
        {
            shakeManager.AddShake(str);
        }
    }
}
