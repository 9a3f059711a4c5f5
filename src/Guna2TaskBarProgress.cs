using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
	public class Guna2TaskBarProgress : Component
	{
		/// <summary>
		/// Each value is a distinct bit, matching the Windows taskbar progress flags, so the
		/// numbering should stay as it is.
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

		private TaskbarStates state = TaskbarStates.NoProgress;

		private int maximum;

		private int minimum;

		private int value;

		public Form TargetForm { get; set; }

		public event EventHandler StateChanged;

		public event EventHandler MaximumChanged;

		public event EventHandler MinimumChanged;

		public event EventHandler ValueChanged;

		/// <summary>
		/// DefaultValue decides when the designer writes State and what Reset restores.
		/// </summary>
		[DefaultValue(TaskbarStates.Normal)]
		public TaskbarStates State { get; set; }

		[Browsable(true)]
		[Description("The control's maximum value.")]
		[DefaultValue(100)]
		public virtual int Maximum { get; set; }

		[Description("The control's minimum value.")]
		[DefaultValue(0)]
		[Browsable(true)]
		public virtual int Minimum { get; set; }

		/// <summary>
		/// Value carries no Browsable attribute.
		/// </summary>
		[DefaultValue(0)]
		[Description("Gets or sets the current position of the progress bar.")]
		public virtual int Value { get; set; }
	}
}
