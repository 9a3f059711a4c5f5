/*
 * Shows a progress value and state on the taskbar button of TargetForm through TaskbarManager.
 * Changing State, Minimum, Maximum or Value raises the matching event and then calls Report.
 * Report pushes the current value and state only once the form has a window handle. The form's
 * HandleCreated event calls Report again, so settings made earlier take effect when the window
 * appears.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Guna.UI2.WinForms.Suite;

namespace Guna.UI2.WinForms
{
	public class Guna2TaskBarProgress : Component
	{
		/// <summary>
		/// Passed unchanged to TaskbarManager.SetState.
		/// </summary>
		public enum TaskbarStates
		{
			NoProgress = 0,
			Indeterminate = 1,
			Normal = 2,
			Error = 4,
			Paused = 8
		}

		private IContainer components;

		private Timer timer;

		private Form targetForm;

		private EventHandler stateChangedHandler;

		private EventHandler maximumChangedHandler;

		private EventHandler minimumChangedHandler;

		private EventHandler valueChangedHandler;

		private TaskbarStates state = TaskbarStates.Normal;

		private int maximum;

		private int minimum;

		private int value;

		public Form TargetForm
		{
			get { return targetForm; }
			set
			{
				// Unhooks the old form so its handle creation no longer triggers a report.
				if (targetForm != null)
					targetForm.HandleCreated -= OnHandleCreated;
				targetForm = value;
				if (value != null)
					value.HandleCreated += OnHandleCreated;
				Report();
			}
		}

		public event EventHandler StateChanged;

		public event EventHandler MaximumChanged;

		public event EventHandler MinimumChanged;

		public event EventHandler ValueChanged;

		[DefaultValue(TaskbarStates.Normal)]
		public TaskbarStates State { get { return state; } set { if (state != value) { state = value; StateChanged?.Invoke(this, EventArgs.Empty); Report(); } } }

		[Browsable(true)]
		[Description("The control's maximum value.")]
		[DefaultValue(100)]
		public virtual int Maximum { get { return maximum; } set { Change(ref maximum, value, MaximumChanged); } }

		[Description("The control's minimum value.")]
		[DefaultValue(0)]
		[Browsable(true)]
		public virtual int Minimum { get { return minimum; } set { Change(ref minimum, value, MinimumChanged); } }

		[DefaultValue(0)]
		[Description("Gets or sets the current position of the progress bar.")]
		public virtual int Value { get { return value; } set { Change(ref this.value, value, ValueChanged); } }

		public Guna2TaskBarProgress()
		{
			maximum = 100;
		}

		/// <summary>
		/// Shared setter for the three numbers. An equal value is ignored, so each event fires once
		/// per real change, and handlers run before the taskbar is updated.
		/// </summary>
		private void Change(ref int field, int newValue, EventHandler changed)
		{
			if (field == newValue)
				return;
			field = newValue;
			changed?.Invoke(this, EventArgs.Empty);
			Report();
		}

		private void OnHandleCreated(object sender, EventArgs e)
		{
			Report();
		}

		/// <summary>
		/// Hands the value, relative to Minimum, and then the state to the taskbar for the form's
		/// handle: a value shows the progress as Normal, so the state comes last to stand.
		/// </summary>
		private void Report()
		{
			if (targetForm == null || !targetForm.IsHandleCreated)
				return;
			// Both numbers are taken relative to Minimum and floored at 0 before the unsigned
			// cast. Minimum 20, Maximum 120 and Value 70 give 50 of 100, and a Value below Minimum
			// gives 0.
			TaskbarManager.SetValue(targetForm.Handle, (ulong)Math.Max(0, value - minimum), (ulong)Math.Max(0, maximum - minimum));
			TaskbarManager.SetState(targetForm.Handle, state);
		}
	}
}
