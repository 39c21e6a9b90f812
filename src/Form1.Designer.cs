namespace AAC20Updater
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_IP = new System.Windows.Forms.Label();
            this.txt_IP = new System.Windows.Forms.TextBox();
            this.lbl_Port = new System.Windows.Forms.Label();
            this.num_Port = new System.Windows.Forms.NumericUpDown();
            this.lbl_Address = new System.Windows.Forms.Label();
            this.num_Address = new System.Windows.Forms.NumericUpDown();
            this.btn_UpdateFirmware = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.num_Port)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Address)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_IP
            // 
            this.lbl_IP.AutoSize = true;
            this.lbl_IP.Location = new System.Drawing.Point(12, 15);
            this.lbl_IP.Name = "lbl_IP";
            this.lbl_IP.Size = new System.Drawing.Size(60, 13);
            this.lbl_IP.TabIndex = 0;
            this.lbl_IP.Text = "IP address:";
            // 
            // txt_IP
            // 
            this.txt_IP.Location = new System.Drawing.Point(100, 12);
            this.txt_IP.Name = "txt_IP";
            this.txt_IP.Size = new System.Drawing.Size(120, 20);
            this.txt_IP.TabIndex = 1;
            // 
            // lbl_Port
            // 
            this.lbl_Port.AutoSize = true;
            this.lbl_Port.Location = new System.Drawing.Point(12, 41);
            this.lbl_Port.Name = "lbl_Port";
            this.lbl_Port.Size = new System.Drawing.Size(29, 13);
            this.lbl_Port.TabIndex = 2;
            this.lbl_Port.Text = "Port:";
            // 
            // num_Port
            // 
            this.num_Port.Location = new System.Drawing.Point(100, 38);
            this.num_Port.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_Port.Name = "num_Port";
            this.num_Port.Size = new System.Drawing.Size(120, 20);
            this.num_Port.TabIndex = 3;
            this.num_Port.Value = new decimal(new int[] {
            502,
            0,
            0,
            0});
            // 
            // lbl_Address
            // 
            this.lbl_Address.AutoSize = true;
            this.lbl_Address.Location = new System.Drawing.Point(12, 67);
            this.lbl_Address.Name = "lbl_Address";
            this.lbl_Address.Size = new System.Drawing.Size(70, 13);
            this.lbl_Address.TabIndex = 4;
            this.lbl_Address.Text = "Unit address:";
            // 
            // num_Address
            // 
            this.num_Address.Location = new System.Drawing.Point(100, 64);
            this.num_Address.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.num_Address.Name = "num_Address";
            this.num_Address.Size = new System.Drawing.Size(120, 20);
            this.num_Address.TabIndex = 5;
            this.num_Address.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btn_UpdateFirmware
            // 
            this.btn_UpdateFirmware.Location = new System.Drawing.Point(100, 95);
            this.btn_UpdateFirmware.Name = "btn_UpdateFirmware";
            this.btn_UpdateFirmware.Size = new System.Drawing.Size(120, 23);
            this.btn_UpdateFirmware.TabIndex = 6;
            this.btn_UpdateFirmware.Text = "Update firmware...";
            this.btn_UpdateFirmware.UseVisualStyleBackColor = true;
            this.btn_UpdateFirmware.Click += new System.EventHandler(this.btn_UpdateFirmware_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 132);
            this.Controls.Add(this.lbl_IP);
            this.Controls.Add(this.txt_IP);
            this.Controls.Add(this.lbl_Port);
            this.Controls.Add(this.num_Port);
            this.Controls.Add(this.lbl_Address);
            this.Controls.Add(this.num_Address);
            this.Controls.Add(this.btn_UpdateFirmware);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Updater";
            ((System.ComponentModel.ISupportInitialize)(this.num_Port)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Address)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_IP;
        private System.Windows.Forms.TextBox txt_IP;
        private System.Windows.Forms.Label lbl_Port;
        private System.Windows.Forms.NumericUpDown num_Port;
        private System.Windows.Forms.Label lbl_Address;
        private System.Windows.Forms.NumericUpDown num_Address;
        private System.Windows.Forms.Button btn_UpdateFirmware;
    }
}
