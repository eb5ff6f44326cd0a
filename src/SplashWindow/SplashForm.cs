/*
 * A borderless 450×320 start-up window that shows the splash image centred on screen, stays out of
 * the taskbar, and adds a drop shadow by changing its window class style after creation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SplashWindow
{
    /// <summary>
    /// 启动画面窗口
    /// </summary>
    public class SplashForm : Form
    {
        // 窗口阴影
        const int CS_DROPSHADOW = 0x00020000;
        const int GCL_STYLE = (-26);

        private IContainer components = null;

        [DllImport("user32.dll", EntryPoint = "SetClassLong", CharSet = CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int _nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "GetClassLong", CharSet = CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int _nIndex);

        /// <summary>
        /// 构造函数
        /// </summary>
        public SplashForm()
        {
            InitializeComponent();
            // Reading Handle creates the window handle; the current class style is read and the
            // drop-shadow bit is ORed in, which applies to the whole window class.
            SetClassLong(this.Handle, GCL_STYLE, GetClassLong(this.Handle, GCL_STYLE) | CS_DROPSHADOW);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SplashForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = global::Net.Raldevan.ApkIDE.Properties.Resources.Splash;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.ClientSize = new Size(450, 320);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SplashForm";
            this.ResumeLayout(false);
        }
    }
}
