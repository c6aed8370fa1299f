// Stand-in for the Unity player: builds the launch scene's objects, runs the frame loop until Application.Quit and
// turns console lines into input: a button's number or label clicks it, a key name (J, LeftArrow) taps that key,
// "quit" quits, anything else lists the buttons.
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            GameObject uiRoot = new GameObject("UIRoot");
            uiRoot.AddComponent<RectTransform>();
            GameObject layer = new GameObject("LuanchLayer");
            layer.AddComponent<RectTransform>();
            layer.transform.SetParent(uiRoot.transform, false);
            new GameObject("GameLuach").AddComponent<GameLaunch>();
            new Thread(ReadConsole) { IsBackground = true }.Start();
            while (!EngineLoop.quitRequested)
            {
                EngineLoop.Frame();
                Thread.Sleep((int)(EngineLoop.frameTime * 1000));
            }
            EngineLoop.Frame();
        }

        static void ReadConsole()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string input = line.Trim();
                EngineLoop.Post(() => Press(input));
            }
        }

        static string Label(Button button)
        {
            Text text = button.GetComponentInChildren<Text>();
            return text != null ? text.text : button.name;
        }

        static void Press(string input)
        {
            if (input == "quit")
            {
                Application.Quit();
                return;
            }
            Button[] buttons = UnityEngine.Object.FindObjectsOfType<Button>().Where(b => b.IsInteractable()).ToArray();
            int n;
            Button button = int.TryParse(input, out n) && n >= 1 && n <= buttons.Length ? buttons[n - 1] : buttons.FirstOrDefault(b => Label(b) == input);
            KeyCode key;
            if (button != null)
            {
                Debug.Log("[Player] press " + Label(button));
                // The click goes straight to the button's object, with no raycast or pointer
                // position, so a button covered by other UI still gets it. In Unity a click
                // reaches only what the EventSystem's raycast hits first.
                ExecuteEvents.Execute(button.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            }
            else if (Enum.TryParse(input, true, out key) && !int.TryParse(input, out n))
            {
                Input.SetKey(key, true);
                EngineLoop.Post(() => Input.SetKey(key, false));
            }
            else
            {
                for (int i = 0; i < buttons.Length; i++)
                {
                    Console.WriteLine("  {0}: {1}", i + 1, Label(buttons[i]));
                }
            }
        }
    }
}
