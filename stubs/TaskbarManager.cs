// Stand-in for the Windows shell's taskbar (COM ITaskbarList3), which Mono does not have.
// The library builds with this file instead of src/Suite/TaskbarManager.cs off Windows: it keeps
// each window's last progress state and value and writes them to standard output. As on Windows,
// a value shows the progress as Normal unless the window's state is Error or Paused.
using System;
using System.Collections.Generic;

namespace Guna.UI2.WinForms.Suite
{
    public static class TaskbarManager
    {
        private static readonly Dictionary<IntPtr, Guna2TaskBarProgress.TaskbarStates> states = new Dictionary<IntPtr, Guna2TaskBarProgress.TaskbarStates>();
        private static readonly Dictionary<IntPtr, string> values = new Dictionary<IntPtr, string>();

        public static void SetState(IntPtr handle, Guna2TaskBarProgress.TaskbarStates state)
        {
            states[handle] = state;
            Write(handle);
        }

        public static void SetValue(IntPtr handle, ulong completed, ulong total)
        {
            values[handle] = completed + "/" + total;
            states.TryGetValue(handle, out var state);
            if (state != Guna2TaskBarProgress.TaskbarStates.Error && state != Guna2TaskBarProgress.TaskbarStates.Paused)
                states[handle] = Guna2TaskBarProgress.TaskbarStates.Normal;
            Write(handle);
        }

        private static void Write(IntPtr handle)
        {
            states.TryGetValue(handle, out var state);
            values.TryGetValue(handle, out var value);
            Console.WriteLine("taskbar 0x" + handle.ToString("x") + ": " + state + " " + value);
        }
    }
}
