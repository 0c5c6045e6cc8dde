/*
 * A borderless dialog that takes a source and target language ID, shows them as a pair, and
 * creates a corpus library under the typed name when Save is clicked. On success it refreshes the
 * parent options form's corpus list with the new ID. Any other result shows a message. The header
 * panel serves as the drag area because the form has no border.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;
using Valdavia.Common.Data;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using Valdavia.Framework;

namespace Valdavia.VstoAddin.Vsto
{
	public class AddCorpusLibForSetOption : Form
	{
		private IContainer components;

		public int SrcLanID
		{
			get;
			set;
		}

		public int TarLanID
		{
			get;
			set;
		}

		public AddCorpusLibForSetOption(FrmSetOption parentForm, int srcLanId, int tarLanId)
		{
			InitializeComponent();
			this.SrcLanID = srcLanId;
			this.TarLanID = tarLanId;
			AddCorpusForm = parentForm;

			// This must run after InitializeComponent and after both IDs are set, because it
			// writes their names into lblLanguage.
			InitData();
		}

		private FrmSetOption AddCorpusForm { get; set; }

		public void InitData()
		{
			this.lblLanguage.Text = String.Format("{0} -> {1}", Valdavia.Common.Service.LanguageManager.GetLanguageNameByID(this.SrcLanID), Valdavia.Common.Service.LanguageManager.GetLanguageNameByID(this.TarLanID));
		}

		private void Create(int sLan, int tLan)
		{
			string ptName = this.txtLibName.Text.Trim();
			int len = StringHelper.GetStringLength(ptName);
			// Names over 40 by StringHelper's count are rejected with a return that skips Close,
			// so the dialog stays open for another try.
			if (len > 40)
			{
				Msg.ShowInfo("语料库名字过长，确保中文20个字，英文40字符以内！");
				return;
			}
			int iRtn = PtTermManager.CreateCorpusLib(ptName, sLan, tLan);
			// A positive result is the new library's ID. -1 triggers a login prompt, -2 means a
			// duplicate name, and anything else counts as failure.
			if (iRtn > 0)
			{
				// The parent may be null, in which case creation still proceeds without a list
				// refresh.
				if (null != this.AddCorpusForm)
				{
					this.AddCorpusForm.ucOptCorpusLib1.LoadCloudCorpusChecked(sLan, tLan, iRtn);
				}
				Msg.ShowInfo("创建语料库成功！", this);
			}
			else if (iRtn == -1)
			{
				TermLoginForm form = new TermLoginForm();
				bool result = form.ShowByCheckUser();
				if (result)
				{
					// After a successful login the method returns without closing, so the user can
					// click Save again.
					return;
				}
				else
				{
					Msg.ShowInfo("创建术语库失败！请检查您的火云译客客户端是否登录。", Globals.ThisWin32Window);
				}
			}
			else if (iRtn == -2)
			{
				Msg.ShowInfo("语料库重复！", Globals.ThisWin32Window);
			}
			else
			{
				Msg.ShowInfo("创建语料库失败！", Globals.ThisWin32Window);
			}
			this.Close();
		}

		[DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
		public static extern bool ReleaseCapture();
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
		private void panel1_Paint(object sender, PaintEventArgs e)
		{
			// All four edges get the same 1-pixel gray line, giving the borderless form a visible
			// outline.
			ControlPaint.DrawBorder(e.Graphics, this.panel1.ClientRectangle, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid);
		}

		private void qqButton1_Click(object sender, EventArgs e)
		{
			Create(this.SrcLanID, this.TarLanID);
		}

		private void panel2_MouseDown(object sender, MouseEventArgs e)
		{
			ReleaseCapture();
			// Capture is released first; then the message goes to the form's own handle while the
			// mouse is down on the header.
			SendMessage(base.Handle, 274, 61458, 0);
		}

		private void iCatButton6_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			panel1 = new System.Windows.Forms.Panel();
			iCatPanel1 = new Valdavia.Framework.Controls.ICatPanel();
			panel4 = new System.Windows.Forms.Panel();
			panel3 = new System.Windows.Forms.Panel();
			qqButton1 = new Valdavia.Framework.Controls.QQButton();
			txtLibName = new System.Windows.Forms.TextBox();
			label4 = new System.Windows.Forms.Label();
			lblLanguage = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			panel2 = new System.Windows.Forms.Panel();
			iCatButton6 = new Valdavia.Framework.Controls.ICatButton();
			label1 = new System.Windows.Forms.Label();
			panel1.SuspendLayout();
			iCatPanel1.SuspendLayout();
			panel3.SuspendLayout();
			panel2.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.BackColor = Color.FromArgb(233, 237, 241);
			panel1.Controls.Add(iCatPanel1);
			panel1.Controls.Add(panel2);
			panel1.Location = new System.Drawing.Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(222, 142);
			panel1.TabIndex = 0;
			panel1.Paint += panel1_Paint;
			// 
			// iCatPanel1
			// 
			iCatPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			iCatPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			iCatPanel1.Controls.Add(panel4);
			iCatPanel1.Controls.Add(panel3);
			iCatPanel1.Controls.Add(txtLibName);
			iCatPanel1.Controls.Add(label4);
			iCatPanel1.Controls.Add(lblLanguage);
			iCatPanel1.Controls.Add(label2);
			iCatPanel1.Location = new System.Drawing.Point(11, 30);
			iCatPanel1.Name = "iCatPanel1";
			iCatPanel1.Size = new System.Drawing.Size(200, 100);
			iCatPanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
			iCatPanel1.Style.BackColor1.Color = System.Drawing.Color.White;
			iCatPanel1.Style.BackColor2.Color = System.Drawing.Color.White;
			iCatPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			iCatPanel1.Style.BorderColor.Color = Color.FromArgb(211, 214, 216);
			iCatPanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			iCatPanel1.Style.GradientAngle = 90;
			iCatPanel1.TabIndex = 1;
			// 
			// panel4
			// 
			panel4.BackColor = Color.LightGray;
			panel4.Location = new System.Drawing.Point(1, 59);
			panel4.Name = "panel4";
			panel4.Size = new System.Drawing.Size(198, 1);
			panel4.TabIndex = 5;
			// 
			// panel3
			// 
			panel3.BackColor = Color.FromArgb(248, 253, 254);
			panel3.Controls.Add(qqButton1);
			panel3.Location = new System.Drawing.Point(1, 60);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(198, 39);
			panel3.TabIndex = 4;
			// 
			// qqButton1
			// 
			qqButton1.AlwaysShowBorder = true;
			qqButton1.BackColor = Color.Transparent;
			qqButton1.BackgroundImage = Properties.Resources.pic_btnBk;
            qqButton1.BaseColor = Color.FromArgb(10, 66, 204, 255);
            qqButton1.BaseColorEnd = Color.FromArgb(200, 66, 204, 255);
            qqButton1.Location = new System.Drawing.Point(109, 8);
			qqButton1.Name = "qqButton1";
			qqButton1.Size = new System.Drawing.Size(75, 23);
			qqButton1.TabIndex = 0;
			qqButton1.Text = "保存";
            qqButton1.UseVisualStyleBackColor = true;
            qqButton1.Click += qqButton1_Click;
			// 
			// txtLibName
			// 
			txtLibName.Location = new System.Drawing.Point(64, 29);
			txtLibName.Name = "txtLibName";
			txtLibName.Size = new System.Drawing.Size(120, 21);
			txtLibName.TabIndex = 3;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			label4.Location = new System.Drawing.Point(14, 31);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(44, 17);
			label4.TabIndex = 2;
			label4.Text = "库名：";
			// 
			// lblLanguage
			// 
			lblLanguage.AutoSize = true;
			lblLanguage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			lblLanguage.Location = new System.Drawing.Point(64, 5);
			lblLanguage.Name = "lblLanguage";
			lblLanguage.Size = new System.Drawing.Size(43, 17);
			lblLanguage.TabIndex = 1;
			lblLanguage.Text = "label3";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			label2.Location = new System.Drawing.Point(14, 5);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(44, 17);
			label2.TabIndex = 0;
			label2.Text = "语种：";
			// 
			// panel2
			// 
			panel2.BackColor = Color.FromArgb(233, 237, 241);
			panel2.Controls.Add(iCatButton6);
			panel2.Controls.Add(label1);
			panel2.Location = new System.Drawing.Point(1, 1);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(220, 30);
			panel2.TabIndex = 0;
			panel2.MouseDown += panel2_MouseDown;
			// 
			// iCatButton6
			// 
			iCatButton6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			iCatButton6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			iCatButton6.BackColor = System.Drawing.Color.Transparent;
			iCatButton6.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
			iCatButton6.Image = Properties.Resources.pic_close;
			iCatButton6.ImageFixedSize = new System.Drawing.Size(16, 16);
			iCatButton6.ImageTextSpacing = -5;
			iCatButton6.Location = new System.Drawing.Point(194, 6);
			iCatButton6.Name = "iCatButton6";
			iCatButton6.Size = new System.Drawing.Size(16, 16);
			iCatButton6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			iCatButton6.TabIndex = 10;
			iCatButton6.Click += iCatButton6_Click;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			label1.ForeColor = Color.FromArgb(51, 51, 51);
			label1.Location = new System.Drawing.Point(10, 6);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(68, 17);
			label1.TabIndex = 0;
			label1.Text = "新建语料库";
			// 
			// AddCorpusLibForSetOption
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(222, 142);
			Controls.Add(panel1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			Name = "AddCorpusLibForSetOption";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "AddTermLib";
			panel1.ResumeLayout(false);
			iCatPanel1.ResumeLayout(false);
			iCatPanel1.PerformLayout();
			panel3.ResumeLayout(false);
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			ResumeLayout(false);
		}

        #endregion
        private Panel panel1;
		private Panel panel2;
		private Label label1;
		private ICatButton iCatButton6;
		private ICatPanel iCatPanel1;
		private Label label2;
		private Label label4;
		private Label lblLanguage;
		/// <summary>
		/// The text is trimmed before the length check and creation.
		/// </summary>
		private TextBox txtLibName;
		private Panel panel3;
		private QQButton qqButton1;
		private Panel panel4;
	}
}
