/*
 * Tracks the key state of one pointer-driven button. Awake starts it at Uped, pointer down and up
 * events set Down and Up, and UpdateFrame replaces the state with what KeyBoardUtil.GetClientState
 * returns for it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using SimpleJson;

namespace Game
{
    public class GameBtnClick : MonoBehaviour
    {
        public int keyState { get; set; }

        void Awake()
        {
            keyState = Game.KeyState.Uped;
        }


        void Start()
        {
            // The handlers are attached in Start and removed in OnDestroy, so events stop updating
            // a destroyed button.
            EventTriggrListener.GetEventTriggerListener(gameObject).OnPointUpDelegate += onUpDelegate;
            EventTriggrListener.GetEventTriggerListener(gameObject).OnPointDownDelegate += onDownDelegate;
        }

        void OnDestroy()
        {
            EventTriggrListener.GetEventTriggerListener(gameObject).OnPointUpDelegate -= onUpDelegate;
            EventTriggrListener.GetEventTriggerListener(gameObject).OnPointDownDelegate -= onDownDelegate;
        }

        void onDownDelegate(GameObject go, PointerEventData delta)
        {
            keyState = Game.KeyState.Down;
        }


        void onUpDelegate(GameObject go)
        {
            keyState = Game.KeyState.Up;
        }

        public void UpdateFrame()
        {
            //change key state
            keyState = KeyBoardUtil.GetClientState(keyState);
        }
    }
}
