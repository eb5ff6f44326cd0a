/*
 * Hosts an embedded terminal that starts a cmd process when the control loads and puts the JDK bin
 * folder at the front of that session's PATH. Toolbar buttons open a separate system command
 * window, restart the shell, type adb shell or adb logcat into the running session, or clear the
 * output. Restarting stops the process only if it is still running, re-enables input and repeats
 * the same startup.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ConsoleControl;
using SystemUtilities;
using Net.Raldevan.ApkIDE.Properties;

namespace Commands
{
	public class CommandPane : UserControl
	{
		private IContainer components;
		private ToolStrip tbrMain;
		private ToolStripButton tbtnSyscmd;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripButton tbtnRunAdbShell;
		private ToolStripButton tbtnRunAdbLog;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton tbtnClearOutput;
		internal TerminalControl Commander;
		private ToolStripButton tbtnReboot;
		private ToolStripDropDownButton tsmiQuickCmds;

		public CommandPane()
		{
			InitializeComponent();
		}

		private void CommandPane_Load(object sender, EventArgs e)
		{
			StartShell();
		}

		private void StartShell()
		{
			Commander.StartProcess("cmd", "");
			// The PATH change is sent as a command after the process starts, so it affects only
			// this cmd session.
			Commander.Execute(string.Format("set path={0};%path%", Path.Combine(AppEnvironment.AppEnvironment.GetJdkPath(), "bin")), Color.White, true);
		}

		private void tbtnClearOutput_Click(object sender, EventArgs e)
		{
			Commander.ClearOutput();
		}

		private void tbtnSyscmd_Click(object sender, EventArgs e)
		{
			BrowserLauncher.Open("cmd.exe");
		}

		private void tbtnReboot_Click(object sender, EventArgs e)
		{
			if (Commander.IsProcessRunning)
			{
				Commander.ClearOutput();
				Commander.StopProcess();
			}
			Commander.IsInputEnabled = true;
			StartShell();
		}

		private void tbtnRunAdb_Click(object sender, EventArgs e)
		{
			// Both adb buttons share this handler and are told apart by reference; any other
			// sender does nothing.
			if (sender == tbtnRunAdbLog)
			{
				Commander.Execute("adb logcat", Color.White, true);
			}
			else if (sender == tbtnRunAdbShell)
			{
				Commander.Execute("adb shell", Color.White, true);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CommandPane));
			this.Commander = new TerminalControl();
			this.tbrMain = new System.Windows.Forms.ToolStrip();
			this.tbtnSyscmd = new System.Windows.Forms.ToolStripButton();
			this.tbtnReboot = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.tbtnRunAdbShell = new System.Windows.Forms.ToolStripButton();
			this.tbtnRunAdbLog = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.tbtnClearOutput = new System.Windows.Forms.ToolStripButton();
			this.tsmiQuickCmds = new System.Windows.Forms.ToolStripDropDownButton();
			this.tbrMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// Commander
			// 
			this.Commander.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Commander.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Commander.IsInputEnabled = true;
			this.Commander.Location = new System.Drawing.Point(0, 25);
			this.Commander.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.Commander.Name = "Commander";
			this.Commander.SendKeyboardCommandsToProcess = false;
			this.Commander.ShowDiagnostics = false;
			this.Commander.Size = new System.Drawing.Size(397, 240);
			this.Commander.TabIndex = 2;
			// 
			// tbrMain
			// 
			this.tbrMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnSyscmd,
            this.tbtnReboot,
            this.toolStripSeparator7,
            this.tbtnRunAdbShell,
            this.tbtnRunAdbLog,
            this.toolStripSeparator5,
            this.tbtnClearOutput,
            this.tsmiQuickCmds});
			this.tbrMain.Location = new System.Drawing.Point(0, 0);
			this.tbrMain.Name = "tbrMain";
			this.tbrMain.Size = new System.Drawing.Size(397, 25);
			this.tbrMain.TabIndex = 3;
			// 
			// tbtnSyscmd
			// 
			this.tbtnSyscmd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnSyscmd.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.cmd;
			this.tbtnSyscmd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnSyscmd.Name = "tbtnSyscmd";
			this.tbtnSyscmd.Size = new System.Drawing.Size(23, 22);
			this.tbtnSyscmd.Text = "Open System cmd";
			this.tbtnSyscmd.Click += new System.EventHandler(this.tbtnSyscmd_Click);
			// 
			// tbtnReboot
			// 
			this.tbtnReboot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnReboot.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Reboot;
			this.tbtnReboot.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnReboot.Name = "tbtnReboot";
			this.tbtnReboot.Size = new System.Drawing.Size(23, 22);
			this.tbtnReboot.Text = "Reboot";
			this.tbtnReboot.Click += new System.EventHandler(this.tbtnReboot_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
			// 
			// tbtnRunAdbShell
			// 
			this.tbtnRunAdbShell.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnRunAdbShell.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.ADB;
			this.tbtnRunAdbShell.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnRunAdbShell.Name = "tbtnRunAdbShell";
			this.tbtnRunAdbShell.Size = new System.Drawing.Size(23, 22);
			this.tbtnRunAdbShell.Text = "Run ADB Shell";
			this.tbtnRunAdbShell.Click += new System.EventHandler(this.tbtnRunAdb_Click);
			// 
			// tbtnRunAdbLog
			// 
			this.tbtnRunAdbLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnRunAdbLog.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Log;
			this.tbtnRunAdbLog.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnRunAdbLog.Name = "tbtnRunAdbLog";
			this.tbtnRunAdbLog.Size = new System.Drawing.Size(23, 22);
			this.tbtnRunAdbLog.Text = "Run ADB Log";
			this.tbtnRunAdbLog.Click += new System.EventHandler(this.tbtnRunAdb_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// tbtnClearOutput
			// 
			this.tbtnClearOutput.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnClearOutput.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.ClearOutput;
			this.tbtnClearOutput.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnClearOutput.Name = "tbtnClearOutput";
			this.tbtnClearOutput.Size = new System.Drawing.Size(23, 22);
			this.tbtnClearOutput.Text = "Clear Output";
			this.tbtnClearOutput.Click += new System.EventHandler(this.tbtnClearOutput_Click);
			// 
			// tsmiQuickCmds
			// 
			this.tsmiQuickCmds.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsmiQuickCmds.Image = ((System.Drawing.Image)(resources.GetObject("tsmiQuickCmds.Image")));
			this.tsmiQuickCmds.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsmiQuickCmds.Name = "tsmiQuickCmds";
			this.tsmiQuickCmds.Size = new System.Drawing.Size(29, 22);
			this.tsmiQuickCmds.Text = "toolStripDropDownButton1";
			this.tsmiQuickCmds.Visible = false;
			// 
			// CommandPane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.Commander);
			this.Controls.Add(this.tbrMain);
			this.Name = "CommandPane";
			this.Size = new System.Drawing.Size(397, 265);
			this.Load += new System.EventHandler(this.CommandPane_Load);
			this.tbrMain.ResumeLayout(false);
			this.tbrMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
