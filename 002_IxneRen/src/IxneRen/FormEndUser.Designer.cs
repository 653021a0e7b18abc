using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxneRen
{
    public partial class FormEndUser
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.grpCustomer = new System.Windows.Forms.GroupBox();
            this.tblCustomer = new System.Windows.Forms.TableLayoutPanel();
            this.tblPersonIC = new System.Windows.Forms.TableLayoutPanel();
            this.edtEndUserPersonIC = new System.Windows.Forms.TextBox();
            this.lblEndUserCrmId = new System.Windows.Forms.Label();
            this.edtEndUserCrmId = new System.Windows.Forms.TextBox();
            this.tblFirstAdd = new System.Windows.Forms.TableLayoutPanel();
            this.lblEndUserCrmMobile = new System.Windows.Forms.Label();
            this.edtEndUserCrmMobile = new System.Windows.Forms.TextBox();
            this.edtEndUserFirstAdd = new System.Windows.Forms.TextBox();
            this.lblEndUserName = new System.Windows.Forms.Label();
            this.lblEndUserFirstAdd = new System.Windows.Forms.Label();
            this.lblEndUserZip = new System.Windows.Forms.Label();
            this.tblName = new System.Windows.Forms.TableLayoutPanel();
            this.edtEndUserPhone = new System.Windows.Forms.TextBox();
            this.edtEndUserName = new System.Windows.Forms.TextBox();
            this.lblEndUserPhone = new System.Windows.Forms.Label();
            this.lblEndUserPersonIC = new System.Windows.Forms.Label();
            this.edtEndUserZip = new System.Windows.Forms.TextBox();
            this.grpAddress = new System.Windows.Forms.GroupBox();
            this.tblAddress = new System.Windows.Forms.TableLayoutPanel();
            this.tblLandline = new System.Windows.Forms.TableLayoutPanel();
            this.edtEndUserLandline = new System.Windows.Forms.TextBox();
            this.edtEndUserCity = new System.Windows.Forms.TextBox();
            this.lblEndUserCity = new System.Windows.Forms.Label();
            this.edtEndUserDetailAddress = new System.Windows.Forms.TextBox();
            this.lblEndUserAddress = new System.Windows.Forms.Label();
            this.tblAddressLine = new System.Windows.Forms.TableLayoutPanel();
            this.edtEndUserContact = new System.Windows.Forms.TextBox();
            this.edtEndUserAddress = new System.Windows.Forms.TextBox();
            this.lblEndUserContact = new System.Windows.Forms.Label();
            this.lblEndUserDetailAddress = new System.Windows.Forms.Label();
            this.lblEndUserLandline = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.grpRemark = new System.Windows.Forms.GroupBox();
            this.tblRemark = new System.Windows.Forms.TableLayoutPanel();
            this.edtEndUserRemark = new System.Windows.Forms.TextBox();
            this.lblEndUserRemark = new System.Windows.Forms.Label();
            this.btnGenerateCrmId = new System.Windows.Forms.Button();
            this.grpCustomer.SuspendLayout();
            this.tblCustomer.SuspendLayout();
            this.tblPersonIC.SuspendLayout();
            this.tblFirstAdd.SuspendLayout();
            this.tblName.SuspendLayout();
            this.grpAddress.SuspendLayout();
            this.tblAddress.SuspendLayout();
            this.tblLandline.SuspendLayout();
            this.tblAddressLine.SuspendLayout();
            this.grpRemark.SuspendLayout();
            this.tblRemark.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpCustomer
            // 
            this.grpCustomer.Controls.Add(this.tblCustomer);
            this.grpCustomer.Location = new System.Drawing.Point(46, 26);
            this.grpCustomer.Name = "grpCustomer";
            this.grpCustomer.Size = new System.Drawing.Size(702, 138);
            this.grpCustomer.TabIndex = 2;
            this.grpCustomer.TabStop = false;
            this.grpCustomer.Text = "顾客信息";
            // 
            // tblCustomer
            // 
            this.tblCustomer.ColumnCount = 2;
            this.tblCustomer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.74551F));
            this.tblCustomer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 88.25449F));
            this.tblCustomer.Controls.Add(this.tblPersonIC, 1, 3);
            this.tblCustomer.Controls.Add(this.tblFirstAdd, 1, 2);
            this.tblCustomer.Controls.Add(this.lblEndUserName, 0, 0);
            this.tblCustomer.Controls.Add(this.lblEndUserFirstAdd, 0, 2);
            this.tblCustomer.Controls.Add(this.lblEndUserZip, 0, 1);
            this.tblCustomer.Controls.Add(this.tblName, 1, 0);
            this.tblCustomer.Controls.Add(this.lblEndUserPersonIC, 0, 3);
            this.tblCustomer.Controls.Add(this.edtEndUserZip, 1, 1);
            this.tblCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblCustomer.Location = new System.Drawing.Point(3, 16);
            this.tblCustomer.Name = "tblCustomer";
            this.tblCustomer.RowCount = 4;
            this.tblCustomer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblCustomer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblCustomer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblCustomer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblCustomer.Size = new System.Drawing.Size(696, 119);
            this.tblCustomer.TabIndex = 1;
            // 
            // tblPersonIC
            // 
            this.tblPersonIC.ColumnCount = 3;
            this.tblPersonIC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 66.17375F));
            this.tblPersonIC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.38447F));
            this.tblPersonIC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.25693F));
            this.tblPersonIC.Controls.Add(this.edtEndUserPersonIC, 0, 0);
            this.tblPersonIC.Controls.Add(this.lblEndUserCrmId, 1, 0);
            this.tblPersonIC.Controls.Add(this.edtEndUserCrmId, 2, 0);
            this.tblPersonIC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPersonIC.Location = new System.Drawing.Point(81, 87);
            this.tblPersonIC.Margin = new System.Windows.Forms.Padding(0);
            this.tblPersonIC.Name = "tblPersonIC";
            this.tblPersonIC.RowCount = 1;
            this.tblPersonIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPersonIC.Size = new System.Drawing.Size(615, 32);
            this.tblPersonIC.TabIndex = 12;
            // 
            // edtEndUserPersonIC
            // 
            this.edtEndUserPersonIC.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.edtEndUserPersonIC.Location = new System.Drawing.Point(3, 6);
            this.edtEndUserPersonIC.Name = "edtEndUserPersonIC";
            this.edtEndUserPersonIC.Size = new System.Drawing.Size(401, 20);
            this.edtEndUserPersonIC.TabIndex = 6;
            // 
            // lblEndUserCrmId
            // 
            this.lblEndUserCrmId.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEndUserCrmId.AutoSize = true;
            this.lblEndUserCrmId.Location = new System.Drawing.Point(417, 9);
            this.lblEndUserCrmId.Name = "lblEndUserCrmId";
            this.lblEndUserCrmId.Size = new System.Drawing.Size(55, 13);
            this.lblEndUserCrmId.TabIndex = 4;
            this.lblEndUserCrmId.Text = "CRM ID";
            // 
            // edtEndUserCrmId
            // 
            this.edtEndUserCrmId.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.edtEndUserCrmId.Location = new System.Drawing.Point(486, 6);
            this.edtEndUserCrmId.Name = "edtEndUserCrmId";
            this.edtEndUserCrmId.Size = new System.Drawing.Size(126, 20);
            this.edtEndUserCrmId.TabIndex = 7;
            // 
            // tblFirstAdd
            // 
            this.tblFirstAdd.ColumnCount = 3;
            this.tblFirstAdd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 66.17375F));
            this.tblFirstAdd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.38447F));
            this.tblFirstAdd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.25693F));
            this.tblFirstAdd.Controls.Add(this.lblEndUserCrmMobile, 1, 0);
            this.tblFirstAdd.Controls.Add(this.edtEndUserCrmMobile, 2, 0);
            this.tblFirstAdd.Controls.Add(this.edtEndUserFirstAdd, 0, 0);
            this.tblFirstAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblFirstAdd.Location = new System.Drawing.Point(81, 58);
            this.tblFirstAdd.Margin = new System.Windows.Forms.Padding(0);
            this.tblFirstAdd.Name = "tblFirstAdd";
            this.tblFirstAdd.RowCount = 1;
            this.tblFirstAdd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblFirstAdd.Size = new System.Drawing.Size(615, 29);
            this.tblFirstAdd.TabIndex = 4;
            // 
            // lblEndUserCrmMobile
            // 
            this.lblEndUserCrmMobile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEndUserCrmMobile.AutoSize = true;
            this.lblEndUserCrmMobile.Location = new System.Drawing.Point(417, 8);
            this.lblEndUserCrmMobile.Name = "lblEndUserCrmMobile";
            this.lblEndUserCrmMobile.Size = new System.Drawing.Size(55, 13);
            this.lblEndUserCrmMobile.TabIndex = 4;
            this.lblEndUserCrmMobile.Text = "CRM手机";
            // 
            // edtEndUserCrmMobile
            // 
            this.edtEndUserCrmMobile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.edtEndUserCrmMobile.Location = new System.Drawing.Point(486, 4);
            this.edtEndUserCrmMobile.Name = "edtEndUserCrmMobile";
            this.edtEndUserCrmMobile.Size = new System.Drawing.Size(126, 20);
            this.edtEndUserCrmMobile.TabIndex = 5;
            // 
            // edtEndUserFirstAdd
            // 
            this.edtEndUserFirstAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.edtEndUserFirstAdd.Location = new System.Drawing.Point(3, 4);
            this.edtEndUserFirstAdd.Name = "edtEndUserFirstAdd";
            this.edtEndUserFirstAdd.Size = new System.Drawing.Size(401, 20);
            this.edtEndUserFirstAdd.TabIndex = 4;
            // 
            // lblEndUserName
            // 
            this.lblEndUserName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEndUserName.AutoSize = true;
            this.lblEndUserName.Location = new System.Drawing.Point(11, 8);
            this.lblEndUserName.Name = "lblEndUserName";
            this.lblEndUserName.Size = new System.Drawing.Size(59, 13);
            this.lblEndUserName.TabIndex = 0;
            this.lblEndUserName.Text = "姓名";
            // 
            // lblEndUserFirstAdd
            // 
            this.lblEndUserFirstAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEndUserFirstAdd.AutoSize = true;
            this.lblEndUserFirstAdd.Location = new System.Drawing.Point(11, 66);
            this.lblEndUserFirstAdd.Name = "lblEndUserFirstAdd";
            this.lblEndUserFirstAdd.Size = new System.Drawing.Size(59, 13);
            this.lblEndUserFirstAdd.TabIndex = 2;
            this.lblEndUserFirstAdd.Text = "IC号码";
            // 
            // lblEndUserZip
            // 
            this.lblEndUserZip.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEndUserZip.AutoSize = true;
            this.lblEndUserZip.Location = new System.Drawing.Point(11, 37);
            this.lblEndUserZip.Name = "lblEndUserZip";
            this.lblEndUserZip.Size = new System.Drawing.Size(59, 13);
            this.lblEndUserZip.TabIndex = 4;
            this.lblEndUserZip.Text = "邮编";
            // 
            // tblName
            // 
            this.tblName.ColumnCount = 3;
            this.tblName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 66.17375F));
            this.tblName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.56932F));
            this.tblName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.07209F));
            this.tblName.Controls.Add(this.edtEndUserPhone, 2, 0);
            this.tblName.Controls.Add(this.edtEndUserName, 0, 0);
            this.tblName.Controls.Add(this.lblEndUserPhone, 1, 0);
            this.tblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblName.Location = new System.Drawing.Point(81, 0);
            this.tblName.Margin = new System.Windows.Forms.Padding(0);
            this.tblName.Name = "tblName";
            this.tblName.RowCount = 1;
            this.tblName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblName.Size = new System.Drawing.Size(615, 29);
            this.tblName.TabIndex = 1;
            // 
            // edtEndUserPhone
            // 
            this.edtEndUserPhone.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.edtEndUserPhone.Location = new System.Drawing.Point(487, 4);
            this.edtEndUserPhone.Name = "edtEndUserPhone";
            this.edtEndUserPhone.Size = new System.Drawing.Size(125, 20);
            this.edtEndUserPhone.TabIndex = 2;
            // 
            // edtEndUserName
            // 
            this.edtEndUserName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.edtEndUserName.Location = new System.Drawing.Point(3, 4);
            this.edtEndUserName.Name = "edtEndUserName";
            this.edtEndUserName.Size = new System.Drawing.Size(401, 20);
            this.edtEndUserName.TabIndex = 0;
            // 
            // lblEndUserPhone
            // 
            this.lblEndUserPhone.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEndUserPhone.AutoSize = true;
            this.lblEndUserPhone.Location = new System.Drawing.Point(418, 8);
            this.lblEndUserPhone.Name = "lblEndUserPhone";
            this.lblEndUserPhone.Size = new System.Drawing.Size(55, 13);
            this.lblEndUserPhone.TabIndex = 4;
            this.lblEndUserPhone.Text = "联系电话";
            // 
            // lblEndUserPersonIC
            // 
            this.lblEndUserPersonIC.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEndUserPersonIC.AutoSize = true;
            this.lblEndUserPersonIC.Location = new System.Drawing.Point(11, 96);
            this.lblEndUserPersonIC.Name = "lblEndUserPersonIC";
            this.lblEndUserPersonIC.Size = new System.Drawing.Size(59, 13);
            this.lblEndUserPersonIC.TabIndex = 0;
            this.lblEndUserPersonIC.Text = "联系电话";
            // 
            // edtEndUserZip
            // 
            this.edtEndUserZip.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.edtEndUserZip.Location = new System.Drawing.Point(84, 33);
            this.edtEndUserZip.Name = "edtEndUserZip";
            this.edtEndUserZip.Size = new System.Drawing.Size(609, 20);
            this.edtEndUserZip.TabIndex = 3;
            // 
            // grpAddress
            // 
            this.grpAddress.Controls.Add(this.tblAddress);
            this.grpAddress.Location = new System.Drawing.Point(46, 195);
            this.grpAddress.Name = "grpAddress";
            this.grpAddress.Size = new System.Drawing.Size(702, 115);
            this.grpAddress.TabIndex = 3;
            this.grpAddress.TabStop = false;
            this.grpAddress.Text = "地址信息";
            // 
            // tblAddress
            // 
            this.tblAddress.ColumnCount = 2;
            this.tblAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.94828F));
            this.tblAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 84.05173F));
            this.tblAddress.Controls.Add(this.tblLandline, 1, 1);
            this.tblAddress.Controls.Add(this.edtEndUserDetailAddress, 1, 2);
            this.tblAddress.Controls.Add(this.lblEndUserAddress, 0, 0);
            this.tblAddress.Controls.Add(this.tblAddressLine, 1, 0);
            this.tblAddress.Controls.Add(this.lblEndUserDetailAddress, 0, 2);
            this.tblAddress.Controls.Add(this.lblEndUserLandline, 0, 1);
            this.tblAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblAddress.Location = new System.Drawing.Point(3, 16);
            this.tblAddress.Name = "tblAddress";
            this.tblAddress.RowCount = 3;
            this.tblAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblAddress.Size = new System.Drawing.Size(696, 96);
            this.tblAddress.TabIndex = 1;
            // 
            // tblLandline
            // 
            this.tblLandline.ColumnCount = 3;
            this.tblLandline.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65.38461F));
            this.tblLandline.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.88461F));
            this.tblLandline.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.53846F));
            this.tblLandline.Controls.Add(this.edtEndUserLandline, 0, 0);
            this.tblLandline.Controls.Add(this.edtEndUserCity, 2, 0);
            this.tblLandline.Controls.Add(this.lblEndUserCity, 1, 0);
            this.tblLandline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLandline.Location = new System.Drawing.Point(111, 32);
            this.tblLandline.Margin = new System.Windows.Forms.Padding(0);
            this.tblLandline.Name = "tblLandline";
            this.tblLandline.RowCount = 1;
            this.tblLandline.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLandline.Size = new System.Drawing.Size(585, 32);
            this.tblLandline.TabIndex = 2;
            // 
            // edtEndUserLandline
            // 
            this.edtEndUserLandline.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.edtEndUserLandline.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.edtEndUserLandline.Location = new System.Drawing.Point(3, 6);
            this.edtEndUserLandline.Name = "edtEndUserLandline";
            this.edtEndUserLandline.Size = new System.Drawing.Size(377, 20);
            this.edtEndUserLandline.TabIndex = 3;
            // 
            // edtEndUserCity
            // 
            this.edtEndUserCity.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.edtEndUserCity.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.edtEndUserCity.Location = new System.Drawing.Point(461, 6);
            this.edtEndUserCity.Name = "edtEndUserCity";
            this.edtEndUserCity.Size = new System.Drawing.Size(121, 20);
            this.edtEndUserCity.TabIndex = 4;
            // 
            // lblEndUserCity
            // 
            this.lblEndUserCity.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEndUserCity.AutoSize = true;
            this.lblEndUserCity.Location = new System.Drawing.Point(405, 9);
            this.lblEndUserCity.Name = "lblEndUserCity";
            this.lblEndUserCity.Size = new System.Drawing.Size(31, 13);
            this.lblEndUserCity.TabIndex = 0;
            this.lblEndUserCity.Text = "城市";
            // 
            // edtEndUserDetailAddress
            // 
            this.edtEndUserDetailAddress.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.edtEndUserDetailAddress.Location = new System.Drawing.Point(114, 70);
            this.edtEndUserDetailAddress.Name = "edtEndUserDetailAddress";
            this.edtEndUserDetailAddress.Size = new System.Drawing.Size(579, 20);
            this.edtEndUserDetailAddress.TabIndex = 5;
            // 
            // lblEndUserAddress
            // 
            this.lblEndUserAddress.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblEndUserAddress.AutoSize = true;
            this.lblEndUserAddress.Location = new System.Drawing.Point(29, 9);
            this.lblEndUserAddress.Name = "lblEndUserAddress";
            this.lblEndUserAddress.Size = new System.Drawing.Size(79, 13);
            this.lblEndUserAddress.TabIndex = 4;
            this.lblEndUserAddress.Text = "地址信息";
            // 
            // tblAddressLine
            // 
            this.tblAddressLine.ColumnCount = 3;
            this.tblAddressLine.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65.38461F));
            this.tblAddressLine.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.88461F));
            this.tblAddressLine.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.53846F));
            this.tblAddressLine.Controls.Add(this.edtEndUserContact, 2, 0);
            this.tblAddressLine.Controls.Add(this.edtEndUserAddress, 0, 0);
            this.tblAddressLine.Controls.Add(this.lblEndUserContact, 1, 0);
            this.tblAddressLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblAddressLine.Location = new System.Drawing.Point(111, 0);
            this.tblAddressLine.Margin = new System.Windows.Forms.Padding(0);
            this.tblAddressLine.Name = "tblAddressLine";
            this.tblAddressLine.RowCount = 1;
            this.tblAddressLine.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblAddressLine.Size = new System.Drawing.Size(585, 32);
            this.tblAddressLine.TabIndex = 1;
            // 
            // edtEndUserContact
            // 
            this.edtEndUserContact.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.edtEndUserContact.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.edtEndUserContact.Location = new System.Drawing.Point(461, 6);
            this.edtEndUserContact.Name = "edtEndUserContact";
            this.edtEndUserContact.Size = new System.Drawing.Size(121, 20);
            this.edtEndUserContact.TabIndex = 2;
            // 
            // edtEndUserAddress
            // 
            this.edtEndUserAddress.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.edtEndUserAddress.Location = new System.Drawing.Point(3, 6);
            this.edtEndUserAddress.Name = "edtEndUserAddress";
            this.edtEndUserAddress.Size = new System.Drawing.Size(377, 20);
            this.edtEndUserAddress.TabIndex = 1;
            // 
            // lblEndUserContact
            // 
            this.lblEndUserContact.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEndUserContact.AutoSize = true;
            this.lblEndUserContact.Location = new System.Drawing.Point(393, 9);
            this.lblEndUserContact.Name = "lblEndUserContact";
            this.lblEndUserContact.Size = new System.Drawing.Size(55, 13);
            this.lblEndUserContact.TabIndex = 2;
            this.lblEndUserContact.Text = "联系电话";
            // 
            // lblEndUserDetailAddress
            // 
            this.lblEndUserDetailAddress.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblEndUserDetailAddress.AutoSize = true;
            this.lblEndUserDetailAddress.Location = new System.Drawing.Point(17, 73);
            this.lblEndUserDetailAddress.Name = "lblEndUserDetailAddress";
            this.lblEndUserDetailAddress.Size = new System.Drawing.Size(91, 13);
            this.lblEndUserDetailAddress.TabIndex = 0;
            this.lblEndUserDetailAddress.Text = "详细地址";
            // 
            // lblEndUserLandline
            // 
            this.lblEndUserLandline.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblEndUserLandline.AutoSize = true;
            this.lblEndUserLandline.Location = new System.Drawing.Point(53, 41);
            this.lblEndUserLandline.Name = "lblEndUserLandline";
            this.lblEndUserLandline.Size = new System.Drawing.Size(55, 13);
            this.lblEndUserLandline.TabIndex = 0;
            this.lblEndUserLandline.Text = "固定电话";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(492, 409);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(220, 409);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 5;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // grpRemark
            // 
            this.grpRemark.Controls.Add(this.tblRemark);
            this.grpRemark.Location = new System.Drawing.Point(49, 337);
            this.grpRemark.Name = "grpRemark";
            this.grpRemark.Size = new System.Drawing.Size(702, 56);
            this.grpRemark.TabIndex = 4;
            this.grpRemark.TabStop = false;
            this.grpRemark.Text = "备注信息";
            // 
            // tblRemark
            // 
            this.tblRemark.ColumnCount = 3;
            this.tblRemark.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.07317F));
            this.tblRemark.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 82.92683F));
            this.tblRemark.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 203F));
            this.tblRemark.Controls.Add(this.edtEndUserRemark, 1, 0);
            this.tblRemark.Controls.Add(this.lblEndUserRemark, 0, 0);
            this.tblRemark.Controls.Add(this.btnGenerateCrmId, 2, 0);
            this.tblRemark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblRemark.Location = new System.Drawing.Point(3, 16);
            this.tblRemark.Name = "tblRemark";
            this.tblRemark.RowCount = 1;
            this.tblRemark.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblRemark.Size = new System.Drawing.Size(696, 37);
            this.tblRemark.TabIndex = 1;
            // 
            // edtEndUserRemark
            // 
            this.edtEndUserRemark.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.edtEndUserRemark.Location = new System.Drawing.Point(87, 8);
            this.edtEndUserRemark.Name = "edtEndUserRemark";
            this.edtEndUserRemark.Size = new System.Drawing.Size(402, 20);
            this.edtEndUserRemark.TabIndex = 5;
            // 
            // lblEndUserRemark
            // 
            this.lblEndUserRemark.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblEndUserRemark.AutoSize = true;
            this.lblEndUserRemark.Location = new System.Drawing.Point(38, 12);
            this.lblEndUserRemark.Name = "lblEndUserRemark";
            this.lblEndUserRemark.Size = new System.Drawing.Size(43, 13);
            this.lblEndUserRemark.TabIndex = 0;
            this.lblEndUserRemark.Text = "备注";
            // 
            // btnGenerateCrmId
            // 
            this.btnGenerateCrmId.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnGenerateCrmId.Location = new System.Drawing.Point(536, 7);
            this.btnGenerateCrmId.Name = "btnGenerateCrmId";
            this.btnGenerateCrmId.Size = new System.Drawing.Size(115, 23);
            this.btnGenerateCrmId.TabIndex = 6;
            this.btnGenerateCrmId.Text = "生成CRM ID";
            this.btnGenerateCrmId.UseVisualStyleBackColor = true;
            this.btnGenerateCrmId.Click += new System.EventHandler(this.btnGenerateCrmId_Click);
            // 
            // FormEndUser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(788, 444);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.grpRemark);
            this.Controls.Add(this.grpAddress);
            this.Controls.Add(this.grpCustomer);
            this.Name = "FormEndUser";
            this.Text = ResourceStrings.StringTable.GetString(69342);
            this.Load += new System.EventHandler(this.FormEndUser_Load);
            this.grpCustomer.ResumeLayout(false);
            this.tblCustomer.ResumeLayout(false);
            this.tblCustomer.PerformLayout();
            this.tblPersonIC.ResumeLayout(false);
            this.tblPersonIC.PerformLayout();
            this.tblFirstAdd.ResumeLayout(false);
            this.tblFirstAdd.PerformLayout();
            this.tblName.ResumeLayout(false);
            this.tblName.PerformLayout();
            this.grpAddress.ResumeLayout(false);
            this.tblAddress.ResumeLayout(false);
            this.tblAddress.PerformLayout();
            this.tblLandline.ResumeLayout(false);
            this.tblLandline.PerformLayout();
            this.tblAddressLine.ResumeLayout(false);
            this.tblAddressLine.PerformLayout();
            this.grpRemark.ResumeLayout(false);
            this.tblRemark.ResumeLayout(false);
            this.tblRemark.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpCustomer;
        private System.Windows.Forms.TableLayoutPanel tblCustomer;
        private System.Windows.Forms.TableLayoutPanel tblPersonIC;
        private System.Windows.Forms.TextBox edtEndUserPersonIC;
        private System.Windows.Forms.Label lblEndUserCrmId;
        private System.Windows.Forms.TextBox edtEndUserCrmId;
        private System.Windows.Forms.TableLayoutPanel tblFirstAdd;
        private System.Windows.Forms.Label lblEndUserCrmMobile;
        private System.Windows.Forms.TextBox edtEndUserCrmMobile;
        private System.Windows.Forms.TextBox edtEndUserFirstAdd;
        private System.Windows.Forms.Label lblEndUserName;
        private System.Windows.Forms.Label lblEndUserFirstAdd;
        private System.Windows.Forms.Label lblEndUserZip;
        private System.Windows.Forms.TableLayoutPanel tblName;
        private System.Windows.Forms.TextBox edtEndUserPhone;
        private System.Windows.Forms.TextBox edtEndUserName;
        private System.Windows.Forms.Label lblEndUserPhone;
        private System.Windows.Forms.Label lblEndUserPersonIC;
        private System.Windows.Forms.TextBox edtEndUserZip;
        private System.Windows.Forms.GroupBox grpAddress;
        private System.Windows.Forms.TableLayoutPanel tblAddress;
        private System.Windows.Forms.TableLayoutPanel tblLandline;
        private System.Windows.Forms.TextBox edtEndUserLandline;
        private System.Windows.Forms.TextBox edtEndUserCity;
        private System.Windows.Forms.Label lblEndUserCity;
        private System.Windows.Forms.TextBox edtEndUserDetailAddress;
        private System.Windows.Forms.Label lblEndUserAddress;
        private System.Windows.Forms.TableLayoutPanel tblAddressLine;
        private System.Windows.Forms.TextBox edtEndUserContact;
        private System.Windows.Forms.TextBox edtEndUserAddress;
        private System.Windows.Forms.Label lblEndUserContact;
        private System.Windows.Forms.Label lblEndUserDetailAddress;
        private System.Windows.Forms.Label lblEndUserLandline;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.GroupBox grpRemark;
        private System.Windows.Forms.TableLayoutPanel tblRemark;
        private System.Windows.Forms.Label lblEndUserRemark;
        private System.Windows.Forms.TextBox edtEndUserRemark;
        private System.Windows.Forms.Button btnGenerateCrmId;
    }
}
