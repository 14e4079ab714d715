namespace _1W340
{
    partial class TestSensor
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestSensor));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.lblProbeName = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.mtbchizhi = new System.Windows.Forms.TextBox();
            this.mtbbaoj = new System.Windows.Forms.TextBox();
            this.btnkongzhi = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lblname = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.cbokongzhi = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.rbtrelay2 = new System.Windows.Forms.RadioButton();
            this.rbtrelay1 = new System.Windows.Forms.RadioButton();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.rbtinput1 = new System.Windows.Forms.RadioButton();
            this.rbtinput0 = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblProbeNameB = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.TestTtbJZ = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lblbieming = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.TestTempID = new System.Windows.Forms.ComboBox();
            this.TestTbtnSave = new System.Windows.Forms.Button();
            this.TestTlbTemp = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblProbeNameF = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnFMset = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.txtFMxiaozhun = new System.Windows.Forms.TextBox();
            this.lblFMtemp = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblFMname = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cboFMidlist = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblProbeNameS = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.txthumcalib = new System.Windows.Forms.TextBox();
            this.txttempcalib = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lblSHHum = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lblSHTemp = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lblSHProbeName = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.cboSHProbeList = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.rdof = new System.Windows.Forms.RadioButton();
            this.rdoc = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.rdoallon = new System.Windows.Forms.RadioButton();
            this.rdooneon = new System.Windows.Forms.RadioButton();
            this.rdoalloff = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rdoshow1 = new System.Windows.Forms.RadioButton();
            this.rdoshow0 = new System.Windows.Forms.RadioButton();
            this.TestIP = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblmac = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.groupBox5.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick_1);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox15);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.button1);
            this.groupBox15.Controls.Add(this.groupBox16);
            this.groupBox15.Controls.Add(this.label14);
            this.groupBox15.Controls.Add(this.label13);
            resources.ApplyResources(this.groupBox15, "groupBox15");
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.TabStop = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.lblProbeName);
            this.groupBox16.Controls.Add(this.label33);
            this.groupBox16.Controls.Add(this.mtbchizhi);
            this.groupBox16.Controls.Add(this.mtbbaoj);
            this.groupBox16.Controls.Add(this.btnkongzhi);
            this.groupBox16.Controls.Add(this.label24);
            this.groupBox16.Controls.Add(this.label23);
            this.groupBox16.Controls.Add(this.lblname);
            this.groupBox16.Controls.Add(this.label21);
            this.groupBox16.Controls.Add(this.label20);
            this.groupBox16.Controls.Add(this.cbokongzhi);
            resources.ApplyResources(this.groupBox16, "groupBox16");
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.TabStop = false;
            // 
            // lblProbeName
            // 
            resources.ApplyResources(this.lblProbeName, "lblProbeName");
            this.lblProbeName.Name = "lblProbeName";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // mtbchizhi
            // 
            resources.ApplyResources(this.mtbchizhi, "mtbchizhi");
            this.mtbchizhi.Name = "mtbchizhi";
            // 
            // mtbbaoj
            // 
            resources.ApplyResources(this.mtbbaoj, "mtbbaoj");
            this.mtbbaoj.Name = "mtbbaoj";
            // 
            // btnkongzhi
            // 
            resources.ApplyResources(this.btnkongzhi, "btnkongzhi");
            this.btnkongzhi.Name = "btnkongzhi";
            this.btnkongzhi.UseVisualStyleBackColor = true;
            this.btnkongzhi.Click += new System.EventHandler(this.btnkongzhi_Click);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // lblname
            // 
            resources.ApplyResources(this.lblname, "lblname");
            this.lblname.Name = "lblname";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // cbokongzhi
            // 
            this.cbokongzhi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbokongzhi.FormattingEnabled = true;
            resources.ApplyResources(this.cbokongzhi, "cbokongzhi");
            this.cbokongzhi.Name = "cbokongzhi";
            this.cbokongzhi.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox14);
            this.groupBox2.Controls.Add(this.groupBox13);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.rbtrelay2);
            this.groupBox14.Controls.Add(this.rbtrelay1);
            resources.ApplyResources(this.groupBox14, "groupBox14");
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.TabStop = false;
            // 
            // rbtrelay2
            // 
            resources.ApplyResources(this.rbtrelay2, "rbtrelay2");
            this.rbtrelay2.Name = "rbtrelay2";
            this.rbtrelay2.TabStop = true;
            this.rbtrelay2.UseVisualStyleBackColor = true;
            // 
            // rbtrelay1
            // 
            resources.ApplyResources(this.rbtrelay1, "rbtrelay1");
            this.rbtrelay1.Name = "rbtrelay1";
            this.rbtrelay1.TabStop = true;
            this.rbtrelay1.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.rbtinput1);
            this.groupBox13.Controls.Add(this.rbtinput0);
            resources.ApplyResources(this.groupBox13, "groupBox13");
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.TabStop = false;
            // 
            // rbtinput1
            // 
            resources.ApplyResources(this.rbtinput1, "rbtinput1");
            this.rbtinput1.Name = "rbtinput1";
            this.rbtinput1.TabStop = true;
            this.rbtinput1.UseVisualStyleBackColor = true;
            this.rbtinput1.CheckedChanged += new System.EventHandler(this.rbtinput1_CheckedChanged);
            this.rbtinput1.Click += new System.EventHandler(this.rbtinput1_Click);
            // 
            // rbtinput0
            // 
            resources.ApplyResources(this.rbtinput0, "rbtinput0");
            this.rbtinput0.Name = "rbtinput0";
            this.rbtinput0.TabStop = true;
            this.rbtinput0.UseVisualStyleBackColor = true;
            this.rbtinput0.CheckedChanged += new System.EventHandler(this.rbtinput0_CheckedChanged);
            this.rbtinput0.Click += new System.EventHandler(this.rbtinput0_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblProbeNameB);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.TestTtbJZ);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.lblbieming);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.TestTempID);
            this.groupBox1.Controls.Add(this.TestTbtnSave);
            this.groupBox1.Controls.Add(this.TestTlbTemp);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblProbeNameB
            // 
            resources.ApplyResources(this.lblProbeNameB, "lblProbeNameB");
            this.lblProbeNameB.Name = "lblProbeNameB";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // TestTtbJZ
            // 
            resources.ApplyResources(this.TestTtbJZ, "TestTtbJZ");
            this.TestTtbJZ.Name = "TestTtbJZ";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // lblbieming
            // 
            resources.ApplyResources(this.lblbieming, "lblbieming");
            this.lblbieming.Name = "lblbieming";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // TestTempID
            // 
            this.TestTempID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TestTempID.FormattingEnabled = true;
            resources.ApplyResources(this.TestTempID, "TestTempID");
            this.TestTempID.Name = "TestTempID";
            this.TestTempID.SelectedIndexChanged += new System.EventHandler(this.TestTempID_SelectedIndexChanged_1);
            // 
            // TestTbtnSave
            // 
            resources.ApplyResources(this.TestTbtnSave, "TestTbtnSave");
            this.TestTbtnSave.Name = "TestTbtnSave";
            this.TestTbtnSave.UseVisualStyleBackColor = true;
            this.TestTbtnSave.Click += new System.EventHandler(this.TestTbtnSave_Click);
            // 
            // TestTlbTemp
            // 
            resources.ApplyResources(this.TestTlbTemp, "TestTlbTemp");
            this.TestTlbTemp.Name = "TestTlbTemp";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblProbeNameF);
            this.groupBox3.Controls.Add(this.label31);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.btnFMset);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.txtFMxiaozhun);
            this.groupBox3.Controls.Add(this.lblFMtemp);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.lblFMname);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.cboFMidlist);
            this.groupBox3.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // lblProbeNameF
            // 
            resources.ApplyResources(this.lblProbeNameF, "lblProbeNameF");
            this.lblProbeNameF.Name = "lblProbeNameF";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // btnFMset
            // 
            resources.ApplyResources(this.btnFMset, "btnFMset");
            this.btnFMset.Name = "btnFMset";
            this.btnFMset.UseVisualStyleBackColor = true;
            this.btnFMset.Click += new System.EventHandler(this.btnFMset_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtFMxiaozhun
            // 
            resources.ApplyResources(this.txtFMxiaozhun, "txtFMxiaozhun");
            this.txtFMxiaozhun.Name = "txtFMxiaozhun";
            // 
            // lblFMtemp
            // 
            resources.ApplyResources(this.lblFMtemp, "lblFMtemp");
            this.lblFMtemp.Name = "lblFMtemp";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // lblFMname
            // 
            resources.ApplyResources(this.lblFMname, "lblFMname");
            this.lblFMname.Name = "lblFMname";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cboFMidlist
            // 
            this.cboFMidlist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFMidlist.FormattingEnabled = true;
            resources.ApplyResources(this.cboFMidlist, "cboFMidlist");
            this.cboFMidlist.Name = "cboFMidlist";
            this.cboFMidlist.SelectedIndexChanged += new System.EventHandler(this.cboFMidlist_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lblProbeNameS);
            this.groupBox4.Controls.Add(this.label32);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.button2);
            this.groupBox4.Controls.Add(this.txthumcalib);
            this.groupBox4.Controls.Add(this.txttempcalib);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.lblSHHum);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.lblSHTemp);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.lblSHProbeName);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.cboSHProbeList);
            this.groupBox4.Controls.Add(this.label16);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // lblProbeNameS
            // 
            resources.ApplyResources(this.lblProbeNameS, "lblProbeNameS");
            this.lblProbeNameS.Name = "lblProbeNameS";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txthumcalib
            // 
            resources.ApplyResources(this.txthumcalib, "txthumcalib");
            this.txthumcalib.Name = "txthumcalib";
            // 
            // txttempcalib
            // 
            resources.ApplyResources(this.txttempcalib, "txttempcalib");
            this.txttempcalib.Name = "txttempcalib";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // lblSHHum
            // 
            resources.ApplyResources(this.lblSHHum, "lblSHHum");
            this.lblSHHum.Name = "lblSHHum";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // lblSHTemp
            // 
            resources.ApplyResources(this.lblSHTemp, "lblSHTemp");
            this.lblSHTemp.Name = "lblSHTemp";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // lblSHProbeName
            // 
            resources.ApplyResources(this.lblSHProbeName, "lblSHProbeName");
            this.lblSHProbeName.Name = "lblSHProbeName";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // cboSHProbeList
            // 
            this.cboSHProbeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSHProbeList.FormattingEnabled = true;
            resources.ApplyResources(this.cboSHProbeList, "cboSHProbeList");
            this.cboSHProbeList.Name = "cboSHProbeList";
            this.cboSHProbeList.SelectedIndexChanged += new System.EventHandler(this.cboSHProbeList_SelectedIndexChanged);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.button3);
            this.tabPage5.Controls.Add(this.groupBox8);
            this.tabPage5.Controls.Add(this.groupBox7);
            this.tabPage5.Controls.Add(this.groupBox6);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.rdof);
            this.groupBox8.Controls.Add(this.rdoc);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // rdof
            // 
            resources.ApplyResources(this.rdof, "rdof");
            this.rdof.Name = "rdof";
            this.rdof.TabStop = true;
            this.rdof.UseVisualStyleBackColor = true;
            // 
            // rdoc
            // 
            resources.ApplyResources(this.rdoc, "rdoc");
            this.rdoc.Name = "rdoc";
            this.rdoc.TabStop = true;
            this.rdoc.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.rdoallon);
            this.groupBox7.Controls.Add(this.rdooneon);
            this.groupBox7.Controls.Add(this.rdoalloff);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // rdoallon
            // 
            resources.ApplyResources(this.rdoallon, "rdoallon");
            this.rdoallon.Name = "rdoallon";
            this.rdoallon.TabStop = true;
            this.rdoallon.UseVisualStyleBackColor = true;
            // 
            // rdooneon
            // 
            resources.ApplyResources(this.rdooneon, "rdooneon");
            this.rdooneon.Name = "rdooneon";
            this.rdooneon.TabStop = true;
            this.rdooneon.UseVisualStyleBackColor = true;
            // 
            // rdoalloff
            // 
            resources.ApplyResources(this.rdoalloff, "rdoalloff");
            this.rdoalloff.Name = "rdoalloff";
            this.rdoalloff.TabStop = true;
            this.rdoalloff.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rdoshow1);
            this.groupBox6.Controls.Add(this.rdoshow0);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // rdoshow1
            // 
            resources.ApplyResources(this.rdoshow1, "rdoshow1");
            this.rdoshow1.Name = "rdoshow1";
            this.rdoshow1.TabStop = true;
            this.rdoshow1.UseVisualStyleBackColor = true;
            // 
            // rdoshow0
            // 
            resources.ApplyResources(this.rdoshow0, "rdoshow0");
            this.rdoshow0.Name = "rdoshow0";
            this.rdoshow0.TabStop = true;
            this.rdoshow0.UseVisualStyleBackColor = true;
            // 
            // TestIP
            // 
            this.TestIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TestIP.FormattingEnabled = true;
            resources.ApplyResources(this.TestIP, "TestIP");
            this.TestIP.Name = "TestIP";
            this.TestIP.SelectedIndexChanged += new System.EventHandler(this.TestIP_SelectedIndexChanged_1);
            this.TestIP.RightToLeftChanged += new System.EventHandler(this.TestIP_RightToLeftChanged);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // lblmac
            // 
            resources.ApplyResources(this.lblmac, "lblmac");
            this.lblmac.Name = "lblmac";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // lblDeviceName
            // 
            resources.ApplyResources(this.lblDeviceName, "lblDeviceName");
            this.lblDeviceName.Name = "lblDeviceName";
            // 
            // TestSensor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDeviceName);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.lblmac);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.TestIP);
            this.Controls.Add(this.label15);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestSensor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TestSensor_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TestSensor_FormClosed);
            this.Load += new System.EventHandler(this.TestSensor_Load);
            this.groupBox5.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.RadioButton rbtrelay2;
        private System.Windows.Forms.RadioButton rbtrelay1;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.RadioButton rbtinput1;
        private System.Windows.Forms.RadioButton rbtinput0;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox TestTempID;
        private System.Windows.Forms.Button TestTbtnSave;
        private System.Windows.Forms.Label TestTlbTemp;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox TestIP;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblbieming;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.Button btnkongzhi;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lblname;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cbokongzhi;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnFMset;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtFMxiaozhun;
        private System.Windows.Forms.Label lblFMtemp;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblFMname;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboFMidlist;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox TestTtbJZ;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblmac;
        private System.Windows.Forms.TextBox mtbbaoj;
        private System.Windows.Forms.TextBox mtbchizhi;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txthumcalib;
        private System.Windows.Forms.TextBox txttempcalib;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lblSHHum;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lblSHTemp;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblSHProbeName;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cboSHProbeList;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton rdof;
        private System.Windows.Forms.RadioButton rdoc;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton rdoallon;
        private System.Windows.Forms.RadioButton rdooneon;
        private System.Windows.Forms.RadioButton rdoalloff;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton rdoshow1;
        private System.Windows.Forms.RadioButton rdoshow0;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label lblDeviceName;
        private System.Windows.Forms.Label lblProbeName;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lblProbeNameB;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label lblProbeNameF;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label lblProbeNameS;
        private System.Windows.Forms.Label label32;
    }
}
