/*
 * Forwards a window's taskbar progress state and value to the Windows shell through one
 * ITaskbarList3 object. That object is created and initialised when the class is first used and is
 * shared by both calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Guna.UI2.WinForms.Suite
{
    /// <summary>
    /// The Windows shell's taskbar, reached through its COM interface ITaskbarList3.
    /// </summary>
    public static class TaskbarManager
    {
        /// <summary>
        /// The methods are called by slot, so they must keep the interface's order, inherited ones
        /// first, unused ones included.
        /// </summary>
        [ComImport]
        [Guid("ea1afb91-9e28-4b86-90e9-9e9f8a5eefaf")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface ITaskbarList3
        {
            void HrInit();
            void AddTab(IntPtr hwnd);
            void DeleteTab(IntPtr hwnd);
            void ActivateTab(IntPtr hwnd);
            void SetActiveAlt(IntPtr hwnd);
            void MarkFullscreenWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)] bool fullscreen);
            void SetProgressValue(IntPtr hwnd, ulong completed, ulong total);
            void SetProgressState(IntPtr hwnd, Guna2TaskBarProgress.TaskbarStates state);
        }

        [ComImport]
        [Guid("56fdf344-fd6d-11d0-958a-006097c9a090")]
        [ClassInterface(ClassInterfaceType.None)]
        private class TaskbarList
        {
        }

        /// <summary>
        /// Made by the static initialiser; if creation throws, the class fails to initialise and
        /// every later call throws.
        /// </summary>
        private static readonly ITaskbarList3 taskbar = Create();

        /// <summary>
        /// The shell's taskbar list, initialised by HrInit before any other call, as it requires.
        /// </summary>
        private static ITaskbarList3 Create()
        {
            // new on the ComImport class creates the shell's object by its class id, and the cast
            // asks it for ITaskbarList3.
            var list = (ITaskbarList3)new TaskbarList();
            list.HrInit();
            return list;
        }

        public static void SetState(IntPtr handle, Guna2TaskBarProgress.TaskbarStates state)
        {
            taskbar.SetProgressState(handle, state);
        }

        public static void SetValue(IntPtr handle, ulong completed, ulong total)
        {
            taskbar.SetProgressValue(handle, completed, total);
        }
    }
}
