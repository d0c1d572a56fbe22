// Stand-in for the Unity engine (UnityEngine): KeyCode, Input and its Gyroscope, fed by the host (PressKey, HoldKey, ReleaseKey, gyro's rotation rate).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only a subset of Unity's KeyCode members is defined, with Unity's numeric values.
    /// </summary>
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Delete = 127,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        JoystickButton0 = 330, JoystickButton1 = 331, JoystickButton2 = 332, JoystickButton3 = 333, JoystickButton4 = 334,
        JoystickButton5 = 335, JoystickButton6 = 336, JoystickButton7 = 337, JoystickButton8 = 338, JoystickButton9 = 339
    }

    // The device's gyroscope: its rotation rate in radians per second, as the host sets it.
    public class Gyroscope
    {
        /// <summary>
        /// In Unity this rate is read-only and comes from the device; here it is zero until the
        /// host sets it.
        /// </summary>
        public Vector3 rotationRateUnbiased { get; set; }
    }

    public static class Input
    {
        static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();

        public static Gyroscope gyro { get; private set; } = new Gyroscope();

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyDown(string name) { return down.Contains(KeyFromName(name)); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetKey(KeyCode key) { return held.Contains(key) || down.Contains(key); }

        public static void PressKey(KeyCode key) { down.Add(key); }

        public static void HoldKey(KeyCode key)
        {
            if (held.Add(key)) down.Add(key);
        }

        public static void ReleaseKey(KeyCode key)
        {
            if (held.Remove(key)) up.Add(key);
        }

        /// <summary>
        /// Unity clears the down and up states itself each frame; in this stub they last until
        /// EndFrame is called.
        /// </summary>
        public static void EndFrame() { down.Clear(); up.Clear(); }

        internal static void Reset() { down.Clear(); up.Clear(); held.Clear(); gyro = new Gyroscope(); }

        // Unity's key names, as taken by GetKeyDown(string).
        public static string KeyName(KeyCode key)
        {
            if (key >= KeyCode.Alpha0 && key <= KeyCode.Alpha9) return ((int)key - (int)KeyCode.Alpha0).ToString();
            if (key >= KeyCode.A && key <= KeyCode.Z) return ((char)key).ToString();
            if (key >= KeyCode.JoystickButton0 && key <= KeyCode.JoystickButton9) return "joystick button " + ((int)key - (int)KeyCode.JoystickButton0);
            switch (key)
            {
                case KeyCode.Backspace: return "backspace";
                case KeyCode.Tab: return "tab";
                case KeyCode.Return: return "return";
                case KeyCode.Escape: return "escape";
                case KeyCode.Space: return "space";
                case KeyCode.Delete: return "delete";
                case KeyCode.UpArrow: return "up";
                case KeyCode.DownArrow: return "down";
                case KeyCode.RightArrow: return "right";
                case KeyCode.LeftArrow: return "left";
            }
            return "";
        }

        static KeyCode KeyFromName(string name)
        {
            foreach (KeyCode k in Enum.GetValues(typeof(KeyCode)))
                if (k != KeyCode.None && KeyName(k) == name) return k;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
    }
}
