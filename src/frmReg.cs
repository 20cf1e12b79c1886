/*
 * Shows the registration dialog. The constructor fills the read-only box with this machine's code
 * from the shared SoftReg. The Register button, which is also the Enter key through AcceptButton,
 * hands the typed code to SoftReg.Register. On success the dialog shows a message and closes with
 * OK; otherwise it warns and stays open for another try.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FlashASP
{
	/// <summary>
	/// The registration dialog: it shows this machine's code and hands the code typed in to
	/// SoftReg. Only a code that passes is stored.
	/// </summary>
	public class frmReg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtMachineCode;
		private System.Windows.Forms.TextBox txtRegCode;
		private System.Windows.Forms.Button btnReg;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Instance keeps the arguments of its first call, so the first caller in the process fixes
		/// the key and product for every later one.
		/// </summary>
		private SoftReg reg=SoftReg.Instance("2.01","BrilaRen","Fsp");

		public frmReg()
		{
			InitializeComponent();
			txtMachineCode.Text=reg.GetMachineCode();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtMachineCode = new System.Windows.Forms.TextBox();
			this.txtRegCode = new System.Windows.Forms.TextBox();
			this.btnReg = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();

			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(47, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "机器码:";

			this.txtMachineCode.Location = new System.Drawing.Point(72, 16);
			this.txtMachineCode.Name = "txtMachineCode";
			this.txtMachineCode.ReadOnly = true;
			this.txtMachineCode.Size = new System.Drawing.Size(200, 21);
			this.txtMachineCode.TabIndex = 1;
			this.txtMachineCode.Text = "";

			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(47, 17);
			this.label2.TabIndex = 2;
			this.label2.Text = "注册码:";

			this.txtRegCode.Location = new System.Drawing.Point(72, 48);
			this.txtRegCode.Name = "txtRegCode";
			this.txtRegCode.Size = new System.Drawing.Size(200, 21);
			this.txtRegCode.TabIndex = 3;
			this.txtRegCode.Text = "";

			this.btnReg.Location = new System.Drawing.Point(112, 84);
			this.btnReg.Name = "btnReg";
			this.btnReg.Size = new System.Drawing.Size(75, 23);
			this.btnReg.TabIndex = 4;
			this.btnReg.Text = "注册";
			this.btnReg.Click += new System.EventHandler(this.btnReg_Click);

			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 84);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "取消";

			this.AcceptButton = this.btnReg;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(286, 121);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnReg);
			this.Controls.Add(this.txtRegCode);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtMachineCode);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmReg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "注册";
			this.ResumeLayout(false);

		}

		private void btnReg_Click(object sender, System.EventArgs e)
		{
			if(reg.Register(txtRegCode.Text))
			{
				MessageBox.Show("注册成功,谢谢您的支持!","注册",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.DialogResult=DialogResult.OK;
			}
			else
				MessageBox.Show("注册码不正确,请重新输入。","注册",MessageBoxButtons.OK,MessageBoxIcon.Warning);
		}
	}
}
