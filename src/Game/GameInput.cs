/*
 * Turns each frame's player input into a packed key-state word tagged with a frame index, and
 * buffers it for sending. Each subclass reads one source in InputUpdate: the on-screen joystick, a
 * keyboard layout, or an InControl device matched by GUID. It packs key i's state into bits 2i and
 * 2i+1 of a uint. addInputData appends a (frame, state) pair only when the state differs from the
 * stored previous one. getNetData expands the buffer into (uniqueID, frame, state) triples, and
 * ClearInput empties it. While guiding, a press of GAMEKEY A, S, D or W also posts
 * EVENT_FIGHT_INPUT through STCSharpCallLua.
 */
using InControl;
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Util;
namespace Game
{
    public class GameInput
    {
        /// <summary>
        /// When true, presses of the A, S, D and W game keys also post EVENT_FIGHT_INPUT.
        /// </summary>
        public bool isGuideing { get; set; }

        /// <summary>
        /// Mask applied to the stored previous state. The binary literal sets bit 0 and every
        /// second bit up to bit 28, so it keeps the low bit of each of 15 two-bit key slots.
        /// </summary>
        public uint keyValue;
        /// <summary>
        /// Set by each constructor: 0 for the base class, 1 touch, 2 keyboard, 3 joystick.
        /// </summary>
        public int type = 0;
        public uint lastframeKeyData { get; set; }
        /// <summary>
        /// Written as the first element of every triple that getNetData returns.
        /// </summary>
        public uint uniqueID { get; set; }
        /// <summary>
        /// Alternating frame index and key-state word; entries are always added in pairs, which
        /// getNetData relies on when it reads i and i + 1.
        /// </summary>
        protected List<uint> keyPack = new List<uint>(8);
        public GameInput()
        {
            
            this.keyValue = Convert.ToUInt32("010101010101010101010101010101", 2);
            lastframeKeyData = 0;
            uniqueID = 0;
            isGuideing = false;
        }
        public void ClearInput()
        {
            keyPack.Clear();
        }
        public virtual void CleanCache()
        {
            lastframeKeyData = 0;
            ClearInput();
        }
        /// <summary>
        /// Reused by every getNetData call, so the next call overwrites the list it returned.
        /// </summary>
        private List<uint> lsUint = new List<uint>(8);
        /// <summary>
        /// Does not empty keyPack, so call ClearInput once the data is sent or the same pairs come
        /// back again. Pairs (10, s1), (12, s2) with uniqueID 7 give 7, 10, s1, 7, 12, s2.
        /// </summary>
        public List<uint> getNetData()
        {
            lsUint.Clear();
            for (int i = 0; i < keyPack.Count; i += 2)
            {
                lsUint.Add(uniqueID);
                lsUint.Add(keyPack[i]);
                lsUint.Add(keyPack[i + 1]);
            }
            return lsUint;
        }
        public virtual void addInputData(uint frameIndex, uint frameKeyData)
        {
            // The new raw word is compared with the previous word after the keyValue mask.
            if (lastframeKeyData != frameKeyData)
            {
                keyPack.Add(frameIndex);
                keyPack.Add(frameKeyData);
                lastframeKeyData = frameKeyData & keyValue;
            }
        }
        public virtual void InputUpdate(GameData gameData, uint currentFrameCount)
        {

        }

        public virtual void InputFixUpdate(GameData gameData, uint currentFrame)
        {

        }

    }

    

    public class TouchInput : GameInput{
        public TouchInput()
        {
            type = 1;
        }
        public override void CleanCache()
        {
             
            base.CleanCache();
            // Also clears the shared joystick controller as well as the buffered pairs.
            JoytackController.instance.CleanCache();

        }
        public override void InputUpdate(GameData gameData, uint currentFrameCount)
        {
            uint frameKeyData = 0;
            // Bit slot i follows the order of KeyBoardUtil.lsGameKey, so whatever reads the word
            // must use the same key order.
            for (int i = 0; i < Singleton<KeyBoardUtil>.instance.lsGameKey.Count; ++i)
            {
                if (isGuideing && (KeyState.Down == (byte)JoytackController.instance.getKeystate(Singleton<KeyBoardUtil>.instance.lsGameKey[i])))
                {
                    if (Singleton<KeyBoardUtil>.instance.lsGameKey[i] == GAMEKEY.A)
                    {
                        Singleton<STCSharpCallLua>.instance.PostEvent("EVENT_FIGHT_INPUT", "A");
                    }
                    else if (Singleton<KeyBoardUtil>.instance.lsGameKey[i] == GAMEKEY.S)
                    {
                        Singleton<STCSharpCallLua>.instance.PostEvent("EVENT_FIGHT_INPUT", "S");
                    }
                    else if (Singleton<KeyBoardUtil>.instance.lsGameKey[i] == GAMEKEY.D)
                    {
                        Singleton<STCSharpCallLua>.instance.PostEvent("EVENT_FIGHT_INPUT", "D");
                    }
                    else if (Singleton<KeyBoardUtil>.instance.lsGameKey[i] == GAMEKEY.W)
                    {
                        Singleton<STCSharpCallLua>.instance.PostEvent("EVENT_FIGHT_INPUT", "W");
                    }
                }
                // Multiplication binds before the shift, so key 3's state lands in bits 6 and 7.
                frameKeyData |= (uint)(JoytackController.instance.getKeystate(Singleton<KeyBoardUtil>.instance.lsGameKey[i]) << i * 2);

                
            }
            // Frame index is offset by gameData.ConterFrame before it is stored.
            addInputData((uint)(currentFrameCount + gameData.ConterFrame), frameKeyData);
            // Runs after the loop, so every key is read before the controller's buttons are reset.
            JoytackController.instance.resetBtn();
        }
    }
    /// <summary>
    /// 键盘输入 P2
    /// </summary>
    public class KeyBoardInput : GameInput
    {
        /// <summary>
        /// Ten-key layout: arrows for direction, then six keypad keys; slot order follows list
        /// order.
        /// </summary>
        public static KeyBoardInput P2Input()
        {
            KeyBoardInput _keyBoardInput = new KeyBoardInput();
            var lsKeyBoard = new List<KeyCode>();
            lsKeyBoard.Add(KeyCode.RightArrow);
            lsKeyBoard.Add(KeyCode.LeftArrow);
            lsKeyBoard.Add(KeyCode.UpArrow);
            lsKeyBoard.Add(KeyCode.DownArrow);
            lsKeyBoard.Add(KeyCode.Keypad4);
            lsKeyBoard.Add(KeyCode.Keypad5);
            lsKeyBoard.Add(KeyCode.Keypad1);
            lsKeyBoard.Add(KeyCode.Keypad2);
            lsKeyBoard.Add(KeyCode.Keypad3);
            lsKeyBoard.Add(KeyCode.Keypad6);
            _keyBoardInput.SetInput(lsKeyBoard);
            return _keyBoardInput;
        }
        /// <summary>
        /// P1
        /// </summary>
        /// <returns></returns>
        public static KeyBoardInput P1Input()
        {
            // Fifteen keys, which fill all 15 slots the keyValue mask covers; D, A, W, S come
            // first as direction.
            KeyBoardInput _keyBoardInput = new KeyBoardInput();
            var lsKeyBoard = new List<KeyCode>();
            lsKeyBoard.Add(KeyCode.D);
            lsKeyBoard.Add(KeyCode.A);
            lsKeyBoard.Add(KeyCode.W);
            lsKeyBoard.Add(KeyCode.S);
            lsKeyBoard.Add(KeyCode.U);
            lsKeyBoard.Add(KeyCode.I);
            lsKeyBoard.Add(KeyCode.J);
            lsKeyBoard.Add(KeyCode.K);
            lsKeyBoard.Add(KeyCode.L);
            lsKeyBoard.Add(KeyCode.O);
            lsKeyBoard.Add(KeyCode.Z);
            lsKeyBoard.Add(KeyCode.X);
            lsKeyBoard.Add(KeyCode.C);
            lsKeyBoard.Add(KeyCode.V);
            lsKeyBoard.Add(KeyCode.B);
            _keyBoardInput.SetInput(lsKeyBoard);
            return _keyBoardInput;
        }

        private List<KeyCode> lstKeyBoard = new List<KeyCode>();
        public KeyBoardInput()
        {
            type = 2;
        }

        /// <summary>
        /// Copies the codes, so later changes to the caller's list do not affect this input; the
        /// i-th code drives slot i.
        /// </summary>
        public void SetInput(List<KeyCode> lsKeyCode)
        {
            lstKeyBoard.Clear();
            for (int i = 0; i < lsKeyCode.Count; ++i)
            {
                lstKeyBoard.Add(lsKeyCode[i]);
            }
        }

        public override void InputUpdate(GameData gameData, uint currentFrameCount)
        {
            uint frameKeyData = 0;
            for (int i = 0; i < lstKeyBoard.Count; ++i)
            {
                // Checks run in the order released, pressed, held, idle, so a key released and
                // pressed in the same frame is recorded as Up.
                if (Input.GetKeyUp(lstKeyBoard[i]))
                {
                    frameKeyData |= (uint)(KeyState.Up << i * 2);
                }
                else if (Input.GetKeyDown(lstKeyBoard[i]))
                {
                    frameKeyData |= (uint)(KeyState.Down << i * 2);
                    // Guide events read KeyBoardUtil.lsGameKey at this layout's index i, so that
                    // list needs at least as many entries as the layout.
                    if (isGuideing)
                    {
                        if (Singleton<KeyBoardUtil>.instance.lsGameKey[i] == GAMEKEY.A)
                        {
                            Singleton<STCSharpCallLua>.instance.PostEvent("EVENT_FIGHT_INPUT", "A");

                        }
                        else if (Singleton<KeyBoardUtil>.instance.lsGameKey[i] == GAMEKEY.S)
                        {
                            Singleton<STCSharpCallLua>.instance.PostEvent("EVENT_FIGHT_INPUT", "S");
                        }
                        else if (Singleton<KeyBoardUtil>.instance.lsGameKey[i] == GAMEKEY.D)
                        {
                            Singleton<STCSharpCallLua>.instance.PostEvent("EVENT_FIGHT_INPUT", "D");
                        }
                        else if (Singleton<KeyBoardUtil>.instance.lsGameKey[i] == GAMEKEY.W)
                        {
                            Singleton<STCSharpCallLua>.instance.PostEvent("EVENT_FIGHT_INPUT", "W");
                        }
                    }
                }
                else if (Input.GetKey(lstKeyBoard[i]))
                {
                    frameKeyData |= (uint)(KeyState.Downed << i * 2);
                }
                else
                {
                    frameKeyData |= (uint)(KeyState.Uped << i * 2);
                }
            }
            // Called every frame; addInputData drops the word when it matches the stored previous
            // value.
            addInputData((uint)(currentFrameCount + gameData.ConterFrame), frameKeyData);
        }

        
    }


    public class JoystickInput : GameInput
    {
        /// <summary>
        /// Identifies the device this input reads; P1Input takes it from the device at the given
        /// position in InputManager.Devices.
        /// </summary>
        public System.Guid guid;
        /// <summary>
        /// Binds 15 controls in slot order to the device at position index.
        /// </summary>
        public static JoystickInput P1Input(int index)
        {
            JoystickInput _keyBoardInput = new JoystickInput();
            _keyBoardInput.guid = InputManager.Devices[index].GUID;
            var lsKeyBoard = new List<InControl.InputControlType>();
            lsKeyBoard.Add(InputControlType.DPadRight);
            lsKeyBoard.Add(InputControlType.DPadLeft);
            lsKeyBoard.Add(InputControlType.DPadUp);
            lsKeyBoard.Add(InputControlType.DPadDown);
            lsKeyBoard.Add(InputControlType.Action3);

            lsKeyBoard.Add(InputControlType.Action4);
            lsKeyBoard.Add(InputControlType.Action1);
            lsKeyBoard.Add(InputControlType.Action2);
            lsKeyBoard.Add(InputControlType.RightBumper);
            lsKeyBoard.Add(InputControlType.LeftBumper);

            lsKeyBoard.Add(InputControlType.RightStickButton);
            lsKeyBoard.Add(InputControlType.RightStickUp);
            lsKeyBoard.Add(InputControlType.RightStickDown);
            lsKeyBoard.Add(InputControlType.RightStickLeft);
            lsKeyBoard.Add(InputControlType.RightStickRight);
            _keyBoardInput.SetInput(lsKeyBoard);
            return _keyBoardInput;
        }
        private List<InControl.InputControlType> lstKeyBoard = new List<InControl.InputControlType>();
        public JoystickInput()
        {
            type = 3;
        }

        public void SetInput(List<InControl.InputControlType> lsKeyCode)
        {
            lstKeyBoard.Clear();
            for (int i = 0; i < lsKeyCode.Count; ++i)
            {
                lstKeyBoard.Add(lsKeyCode[i]);
            }
        }

        public override void InputUpdate(GameData gameData, uint currentFrameCount)
        {
            uint frameKeyData = 0;
            // Looks the device up by GUID every frame, so a change in device order does not
            // matter; with no match, nothing is added for the frame.
            for (int index = 0; index < InputManager.Devices.Count; index++)
            {
                if (InputManager.Devices[index].GUID == guid)
                {
                    for (int i = 0; i < lstKeyBoard.Count; ++i)
                    {
                        var control = InputManager.Devices[index].GetControl(lstKeyBoard[i]);
                        // Same order of checks as the keyboard: released, pressed, held, idle.
                        if (control.WasReleased)
                        {
                            frameKeyData |= (uint)(KeyState.Up << i * 2);
                        }
                        else if (control.WasPressed)
                        {
                            frameKeyData |= (uint)(KeyState.Down << i * 2);
                            if (isGuideing)
                            {
                                if (Singleton<KeyBoardUtil>.instance.lsGameKey[i] == GAMEKEY.A)
                                {
                                    Singleton<STCSharpCallLua>.instance.PostEvent("EVENT_FIGHT_INPUT", "A");

                                }
                                else if (Singleton<KeyBoardUtil>.instance.lsGameKey[i] == GAMEKEY.S)
                                {
                                    Singleton<STCSharpCallLua>.instance.PostEvent("EVENT_FIGHT_INPUT", "S");
                                }
                                else if (Singleton<KeyBoardUtil>.instance.lsGameKey[i] == GAMEKEY.D)
                                {
                                    Singleton<STCSharpCallLua>.instance.PostEvent("EVENT_FIGHT_INPUT", "D");
                                }
                                else if (Singleton<KeyBoardUtil>.instance.lsGameKey[i] == GAMEKEY.W)
                                {
                                    Singleton<STCSharpCallLua>.instance.PostEvent("EVENT_FIGHT_INPUT", "W");
                                }
                            }
                        }
                        else if (control.IsPressed)
                        {
                            frameKeyData |= (uint)(KeyState.Downed << i * 2);
                        }
                        else
                        {
                            frameKeyData |= (uint)(KeyState.Uped << i * 2);
                        }
                    }
                    addInputData((uint)(currentFrameCount + gameData.ConterFrame), frameKeyData);
                }
            }
        }
    }
}
