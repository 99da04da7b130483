namespace DAQNavi_Property_Assistant
{
    partial class main
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox function_name;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox device_desc;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox module_index;
        private System.Windows.Forms.Label property_value_label1;
        private System.Windows.Forms.ComboBox property_value2;
        private System.Windows.Forms.ComboBox property_value1;
        private System.Windows.Forms.Label property_value_label2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox property_name;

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
            this.function_name = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.device_desc = new System.Windows.Forms.ComboBox();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.module_index = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.property_name = new System.Windows.Forms.ComboBox();
            this.property_value2 = new System.Windows.Forms.ComboBox();
            this.property_value1 = new System.Windows.Forms.ComboBox();
            this.property_value_label2 = new System.Windows.Forms.Label();
            this.property_value_label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // function_name
            // 
            this.function_name.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.function_name.FormattingEnabled = true;
            this.function_name.Location = new System.Drawing.Point(115, 20);
            this.function_name.Name = "function_name";
            this.function_name.Size = new System.Drawing.Size(183, 21);
            this.function_name.TabIndex = 0;
            this.function_name.SelectedIndexChanged += new System.EventHandler(this.function_name_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "DAQNavi Component:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Device:";
            // 
            // device_desc
            // 
            this.device_desc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.device_desc.FormattingEnabled = true;
            this.device_desc.Location = new System.Drawing.Point(115, 65);
            this.device_desc.Name = "device_desc";
            this.device_desc.Size = new System.Drawing.Size(183, 21);
            this.device_desc.TabIndex = 8;
            this.device_desc.SelectedIndexChanged += new System.EventHandler(this.device_desc_SelectedIndexChanged);
            // 
            // OK
            // 
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Location = new System.Drawing.Point(424, 166);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(89, 28);
            this.OK.TabIndex = 10;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(540, 166);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(89, 28);
            this.Cancel.TabIndex = 11;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.module_index);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.device_desc);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.function_name);
            this.groupBox1.Location = new System.Drawing.Point(10, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(307, 140);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(1, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Module Index:";
            // 
            // module_index
            // 
            this.module_index.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.module_index.FormattingEnabled = true;
            this.module_index.Location = new System.Drawing.Point(115, 108);
            this.module_index.Name = "module_index";
            this.module_index.Size = new System.Drawing.Size(183, 21);
            this.module_index.TabIndex = 10;
            this.module_index.SelectedIndexChanged += new System.EventHandler(this.module_index_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.property_name);
            this.groupBox2.Controls.Add(this.property_value2);
            this.groupBox2.Controls.Add(this.property_value1);
            this.groupBox2.Controls.Add(this.property_value_label2);
            this.groupBox2.Controls.Add(this.property_value_label1);
            this.groupBox2.Location = new System.Drawing.Point(323, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(306, 140);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Property:";
            // 
            // property_name
            // 
            this.property_name.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.property_name.FormattingEnabled = true;
            this.property_name.Location = new System.Drawing.Point(121, 20);
            this.property_name.Name = "property_name";
            this.property_name.Size = new System.Drawing.Size(172, 21);
            this.property_name.TabIndex = 19;
            this.property_name.SelectedIndexChanged += new System.EventHandler(this.property_name_SelectedIndexChanged);
            // 
            // property_value2
            // 
            this.property_value2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.property_value2.FormattingEnabled = true;
            this.property_value2.Location = new System.Drawing.Point(121, 108);
            this.property_value2.Name = "property_value2";
            this.property_value2.Size = new System.Drawing.Size(172, 21);
            this.property_value2.TabIndex = 18;
            // 
            // property_value1
            // 
            this.property_value1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.property_value1.FormattingEnabled = true;
            this.property_value1.Location = new System.Drawing.Point(121, 65);
            this.property_value1.Name = "property_value1";
            this.property_value1.Size = new System.Drawing.Size(172, 21);
            this.property_value1.TabIndex = 17;
            this.property_value1.SelectedIndexChanged += new System.EventHandler(this.property_value1_SelectedIndexChanged);
            // 
            // property_value_label2
            // 
            this.property_value_label2.AutoSize = true;
            this.property_value_label2.Location = new System.Drawing.Point(6, 111);
            this.property_value_label2.Name = "property_value_label2";
            this.property_value_label2.Size = new System.Drawing.Size(82, 13);
            this.property_value_label2.TabIndex = 16;
            this.property_value_label2.Text = "Property Value:";
            // 
            // property_value_label1
            // 
            this.property_value_label1.AutoSize = true;
            this.property_value_label1.Location = new System.Drawing.Point(6, 68);
            this.property_value_label1.Name = "property_value_label1";
            this.property_value_label1.Size = new System.Drawing.Size(82, 13);
            this.property_value_label1.TabIndex = 15;
            this.property_value_label1.Text = "Property Value:";
            // 
            // main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(645, 206);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "main";
            this.Text = "DAQNavi Property Assistant";
            this.Load += new System.EventHandler(this.main_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
