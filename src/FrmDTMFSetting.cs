/*
 * Implements a single-instance settings window for DTMF parameters. GetFrmDTMFSetting creates or
 * reuses the one window, and SetDTMFSetting copies a DTMFSettingForm into the controls. From then
 * on, each Leave or change handler validates its control and writes the accepted value back into
 * gsDTMFSetting. The flag isChangeSetting is shared by all handlers and makes them do nothing
 * while values are being assigned by code. Load leaves the flag set, so the handlers stay off
 * until SetDTMFSetting finishes. Callers must therefore show the window before calling
 * SetDTMFSetting. On close, the edited object is passed to the MDI parent through
 * FrmMain.setDTMFSetting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

public class FrmDTMFSetting : Form
{
    #region 属性
    /// <summary>
    /// 得到DTMF参数
    /// </summary>
    /// <returns></returns>
    public DTMFSettingForm GetDTMFSetting()
    {
        // Returns gsDTMFSetting as the handlers have left it: only values that passed validation
        // have been written into it. It is null if neither SetDTMFSetting nor SetDTMFSettingStruct
        // has run.
        return gsDTMFSetting;
    }


    public void SetDTMFSettingStruct(DTMFSettingForm setting)
    {
        // Only replaces the object the handlers write into. Unlike SetDTMFSetting, it does not
        // update any control or touch isChangeSetting, so the window keeps showing the old values.
        gsDTMFSetting = setting;
    }
    #endregion
    #region 方法

    /// <summary>
    /// 得到FrmDTMFSetting对象
    /// </summary>
    /// <returns></returns>
    public static FrmDTMFSetting GetFrmDTMFSetting()
    {
        // A new window is created when none exists yet or the previous one was closed and
        // disposed. Otherwise the same object is returned, so a caller gets the window as it was
        // left.
        if (instance == null || instance.IsDisposed)
        {
            instance = new FrmDTMFSetting();
            // Applied only to a newly created window; a reused instance keeps whatever window
            // state it already had.
            instance.WindowState = FormWindowState.Normal;
        }
        return instance;
    }

    /// <summary>
    /// 判断FrmDTMFSetting窗体是否打开
    /// </summary>
    /// <returns></returns>
    public static bool IsDTMFSettingFormOpen()
    {
        // True from creation until disposal. The window does not need to be visible, so a window
        // that was created but never shown still counts as open.
        if (instance != null && !instance.IsDisposed)
        {
            return true;
        }
        return false;
    }

    #region 构造方法

    private FrmDTMFSetting()
    {
        // The constructor is private, so GetFrmDTMFSetting is the only way to get a window and at
        // most one live instance is tracked in the static field.
        this.InitializeComponent();
    }

    #endregion
    /// <summary>
    /// Rebuilds three combo lists and resets every field to defaults, for example 300 for the
    /// voltage lead time and 100 for the four code timings. isChangeSetting is still false while
    /// these defaults are assigned, so the change handlers run on them and may write the defaults
    /// into gsDTMFSetting. Because Load ends by setting the flag to true, SetDTMFSetting must be
    /// called after the window is shown. If it is called before, Load later blanks its values and
    /// switches the handlers off again.
    /// </summary>
    private void FrmDTMFSetting_Load(object sender, EventArgs e)
    {
        //初始化编组号Combox
        this.cmbGroupNo.Items.Clear();
        // The order here must match GroupNoToIndex: index 0 is the localized "none" entry, and A,
        // B, C, D, * and # follow as indexes 1 to 6. These items replace the ones the designer
        // loaded from resources.
        this.cmbGroupNo.Items.Add(App.rm.GetString("FrmDTMFSetting_None"));
        this.cmbGroupNo.Items.Add("A");
        this.cmbGroupNo.Items.Add("B");
        this.cmbGroupNo.Items.Add("C");
        this.cmbGroupNo.Items.Add("D");
        this.cmbGroupNo.Items.Add("*");
        this.cmbGroupNo.Items.Add("#");

        //初始化解码响应Combox
        this.cmbDecodeRsp.Items.Clear();
        // The selected index of this list is stored as DecodeRsp without conversion, so valid
        // values are 0 to 3 in this order.
        this.cmbDecodeRsp.Items.Add(App.rm.GetString("FrmDTMFSetting_Null"));
        this.cmbDecodeRsp.Items.Add(App.rm.GetString("FrmDTMFSetting_DecodeRspRing"));
        this.cmbDecodeRsp.Items.Add(App.rm.GetString("FrmDTMFSetting_DecodeRspReply"));
        this.cmbDecodeRsp.Items.Add(App.rm.GetString("FrmDTMFSetting_DecodeRspBoth"));

        //初始化侧音Combox
        this.cmbSideTone.Items.Clear();
        // The selected index is stored as iSideTone: 0 is the entry from the _Off key and 1 is the
        // entry from the _On key. Load selects index 1 by default.
        this.cmbSideTone.Items.Add(App.rm.GetString("FrmDTMFSetting_Off"));
        this.cmbSideTone.Items.Add(App.rm.GetString("FrmDTMFSetting_On"));

        #region 界面复位
        //本机识别码 
        this.txtLocalDTMFNo.Text = string.Empty;
        //遥毙识别码 
        this.txtKillNo.Text = string.Empty;
        //遥活识别码 
        this.txtActiveNo.Text = string.Empty;
        //分隔符索引
        this.cmbSeparatorNo.SelectedIndex = 0;
        //编组号索引
        this.cmbGroupNo.SelectedIndex = 0;
        //解码响应索引
        this.cmbDecodeRsp.SelectedIndex = 0;
        //识别码复位时间
        this.nudResetTimeLen.Value = 5;
        //P码
        this.txtUpCode.Text = string.Empty;
        //END码
        this.txtDownCode.Text = string.Empty;
        //侧音索引
        this.cmbSideTone.SelectedIndex = 1;
        //电压调整提前时间
        this.nudBeforehandTime.Value = 300;
        //首码时间
        this.nudFirstCodeTime.Value = 100;
        //*号码时间
        this.nudStarCodeTime.Value = 100;
        //识别码长度
        this.nudCodeTime.Value = 100;
        //识别码间隔长度
        this.nudCodeInterval.Value = 100;
        #endregion
        // The checks stay off until SetDTMFSetting fills these blank fields, so a Leave raised
        // while the window is shown does not warn about them.
        this.isChangeSetting = true;
    }

    /// <summary>
    /// Loads a setting object into the form, keeps a reference to it and fills each control from
    /// its fields. Other handlers later mutate that object as the user edits.
    /// </summary>
    public void SetDTMFSetting(DTMFSettingForm setting)
    {
        // Any exception, for example a DecodeRsp above 3 or an nudResetTimeLen outside 5 to 60, is
        // swallowed. Controls after the failing one keep their previous contents. The finally
        // block still re-enables the handlers.
        try
        {
            // This is stored before the controls are filled, so every later handler writes into
            // the object the caller passed in.
            this.gsDTMFSetting = setting;
            //给界面各项属性赋值
            this.isChangeSetting = true;

            #region 初始化界面各项
            //本机识别码 
            this.txtLocalDTMFNo.Text = this.gsDTMFSetting.txtLocalDTMFNo;
            // 遥毙识别码 
            this.txtKillNo.Text = this.gsDTMFSetting.txtKillNo;
            // 遥活识别码 
            this.txtActiveNo.Text = this.gsDTMFSetting.txtActiveNo;
            //分隔符索引
            this.cmbSeparatorNo.SelectedIndex = this.SeparatorNoToIndex(this.gsDTMFSetting.SeparatorNo);
            //编组号索引
            this.cmbGroupNo.SelectedIndex = this.GroupNoToIndex(this.gsDTMFSetting.GroupNo);
            //解码响应索引
            this.cmbDecodeRsp.SelectedIndex = this.gsDTMFSetting.DecodeRsp;
            //识别码复位时间
            this.nudResetTimeLen.Value = this.gsDTMFSetting.nudResetTimeLen;
            //P码
            this.txtUpCode.Text = this.gsDTMFSetting.txtUpCode;
            //END码
            this.txtDownCode.Text = this.gsDTMFSetting.txtDownCode;
            //侧音索引
            this.cmbSideTone.SelectedIndex = this.gsDTMFSetting.iSideTone;
            //电压调整提前时间
            this.nudBeforehandTime.Value = this.gsDTMFSetting.nudBeforehandTime;
            //首码时间
            this.nudFirstCodeTime.Value = this.gsDTMFSetting.nudFirstCodeTime;
            //*号码时间
            this.nudStarCodeTime.Value = this.gsDTMFSetting.nudStarCodeTime;
            //识别码长度
            this.nudCodeTime.Value = this.gsDTMFSetting.nudCodeTime;
            //识别码间隔长度    
            this.nudCodeInterval.Value = this.gsDTMFSetting.nudCodeInterval;
            #endregion
        }
        catch (Exception)
        {
        }
        finally
        {
            //恢复消息改变测功能
            this.isChangeSetting = false;
        }

    }
    #endregion

    #region DTMFSetting窗体控件的唯一处理方法
    private void FrmDTMFSetting_FormClosed(object sender, FormClosedEventArgs e)
    {
        // A direct cast: a non-null MdiParent of any other type would throw here. When the form is
        // not an MDI child, MdiParent is null and nothing is passed back.
        FrmMain frmMain = (FrmMain)this.MdiParent;
        if (frmMain != null)
        {
            // Hands the edited setting object to the main form on every close, whether or not
            // anything changed.
            frmMain.setDTMFSetting(this.gsDTMFSetting);
        }
    }

    #region 数据输入的判断
    /// <summary>
    /// 本机识别码
    /// </summary>
    private void txtLocalDTMFNo_Leave(object sender, EventArgs e)
    {
        //禁用消息改变测功能，避免重新赋值

        if (this.isChangeSetting)
        {
            // This skips validation and storing while values are being assigned by code, either
            // after Load or during SetDTMFSetting.
            return;
        }
        try
        {
            // The checks run in the order below and stop at the first failure. Only when all of
            // them pass is the trimmed text stored, so a rejected entry leaves
            // gsDTMFSetting.txtLocalDTMFNo unchanged while the box still shows the rejected text.
            if (string.IsNullOrEmpty(this.txtLocalDTMFNo.Text.Trim()))
            {
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_LDTMFCodeIsNotNull"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Focus goes back to the field only when App.IsFocused is false. Otherwise
                // App.bInputInvalid is set instead.
                if (!App.IsFocused)
                {
                    this.txtLocalDTMFNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtLocalDTMFNo.Text.Trim().Length != 3)
            {   //本机识别码必须等于3个字符
                // Reached when the trimmed text is not exactly 3 characters. For example, " 12 "
                // trims to "12", which has length 2, and is rejected here.
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_LDTMFCodeLen"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtLocalDTMFNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (!Utils.isKeyboardChars(this.txtLocalDTMFNo.Text.Trim()))
            {
                // Reached when Utils.isKeyboardChars returns false for the trimmed text. The
                // length check above has already passed at this point.
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_LDTMFCodeLegality"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtLocalDTMFNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtLocalDTMFNo.Text.Trim().Contains(this.cmbGroupNo.Text.Trim()))
            {
                //本机识别码不可含有编组码
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_LDTMFCodeWithGrpCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // The code may not contain the selected group text. For example, "1A3" with group
                // A selected is rejected. With index 0 selected, the compared text is the
                // localized "none" entry. An empty combo text would make Contains true and reject
                // every code.
                if (!App.IsFocused)
                {
                    this.txtLocalDTMFNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtLocalDTMFNo.Text.Trim().Contains(this.cmbSeparatorNo.Text.Trim()))
            {
                //本机识别码不可含有分隔符
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_LDTMFCodeWithSeparatorCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Same rule for the separator. For example, "12#" is rejected while # is the
                // selected separator.
                if (!App.IsFocused)
                {
                    this.txtLocalDTMFNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else
            {
                //赋值
                this.gsDTMFSetting.txtLocalDTMFNo = this.txtLocalDTMFNo.Text.Trim();
            }
        }
        catch (Exception)
        {

        }
    }
    /// <summary>
    ///  遥毙识别码
    /// </summary>
    private void txtKillNo_Leave(object sender, EventArgs e)
    {
        //禁用消息改变测功能，避免重新赋值

        if (this.isChangeSetting)
        {
            return;
        }
        try
        {
            // These follow the same first-failure chain as the local code, but the length must be
            // 5. After the group and separator checks, the code must also differ from the text
            // currently in the active code box.
            if (string.IsNullOrEmpty(this.txtKillNo.Text.Trim()))
            {
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_KillCodeIsNotNull"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtKillNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtKillNo.Text.Trim().Length != 5)
            {   //遥毙识别码必须等于5个字符
                // Reached when the trimmed text is not exactly 5 characters. For example, "1234"
                // or "123456" is rejected here.
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_KillCodeLen"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtKillNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (!Utils.isKeyboardChars(this.txtKillNo.Text.Trim()))
            {
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_KillCodeLegality"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtKillNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtKillNo.Text.Trim().Contains(this.cmbGroupNo.Text.Trim()))
            {
                //遥毙码不可含有编组码
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_KillCodeWithGrpCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // For example, kill code "12A45" is rejected while A is the selected group.
                if (!App.IsFocused)
                {
                    this.txtKillNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtKillNo.Text.Trim().Contains(this.cmbSeparatorNo.Text.Trim()))
            {
                //遥毙码不可含有分隔符
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_KillCodeWithSeparatorCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtKillNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtKillNo.Text.Trim().Equals(this.txtActiveNo.Text.Trim()))
            {
                //遥毙码不可等于遥活码
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_KillCodeWithReviveCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Compared with the box text, not with the stored active code. So a kill code
                // equal to a rejected, unsaved active code is refused too.
                if (!App.IsFocused)
                {
                    this.txtKillNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else
            {
                //赋值
                this.gsDTMFSetting.txtKillNo = this.txtKillNo.Text.Trim();
            }
        }
        catch (Exception)
        {

        }
    }
    /// <summary>
    ///  遥活识别码
    /// </summary>
    private void txtActiveNo_Leave(object sender, EventArgs e)
    {
        //禁用消息改变测功能，避免重新赋值

        if (this.isChangeSetting)
        {
            return;
        }
        try
        {
            // Mirror of the kill code handler: the length must be 5, the code must be free of
            // group and separator text, and it must differ from the kill code box. It is stored
            // only if every check passes.
            if (string.IsNullOrEmpty(this.txtActiveNo.Text.Trim()))
            {
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_ReviveCodeIsNotNull"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtActiveNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtActiveNo.Text.Trim().Length != 5)
            {   //遥活识别码必须等于5个字符
                // Reached when the trimmed text is not exactly 5 characters.
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_ReviveCodeLen"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtActiveNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (!Utils.isKeyboardChars(this.txtActiveNo.Text.Trim()))
            {
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_ReviveCodeLegality"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtActiveNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtActiveNo.Text.Trim().Contains(this.cmbGroupNo.Text.Trim()))
            {
                //遥活码不可含有编组码
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_ReviveCodeWithGrpCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtActiveNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtActiveNo.Text.Trim().Contains(this.cmbSeparatorNo.Text.Trim()))
            {
                //遥活码不可含有分隔符
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_ReviveCodeWithSeparatorCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtActiveNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtActiveNo.Text.Trim().Equals(this.txtKillNo.Text.Trim()))
            {
                //遥活码不可等于遥毙码
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_ReviveCodeWithKillCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // For example, with "12345" in the kill box, entering "12345" here is rejected and
                // txtActiveNo in the setting object keeps its earlier value.
                if (!App.IsFocused)
                {
                    this.txtActiveNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else
            {
                //赋值
                this.gsDTMFSetting.txtActiveNo = this.txtActiveNo.Text.Trim();
            }
        }
        catch (Exception)
        {

        }
    }
    /// <summary>
    /// 分隔符判断
    /// </summary>
    private void cmbSeparatorNo_SelectedIndexChanged(object sender, EventArgs e)
    {
        //禁用消息改变测功能，避免重新赋值

        if (this.isChangeSetting)
        {
            return;
        }
        try
        {
            // A new separator is refused if any of the three code boxes contains it or if it
            // equals the group text. On refusal the combo keeps showing the new choice while
            // SeparatorNo keeps its previous value. Empty code boxes never match a non-empty
            // separator.
            if (this.txtLocalDTMFNo.Text.Trim().Contains(this.cmbSeparatorNo.Text.Trim()))
            {
                //分隔符不能包含本机识别码
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_SeparatorCodeWithLDTMFCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    // Focus goes back to the separator combo so another entry can be chosen.
                    this.cmbSeparatorNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtKillNo.Text.Trim().Contains(this.cmbSeparatorNo.Text.Trim()))
            {
                //分隔符不能包含遥毙识别码
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_SeparatorCodeWithKillCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.cmbSeparatorNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtActiveNo.Text.Trim().Contains(this.cmbSeparatorNo.Text.Trim()))
            {
                //分隔符不能包含遥活识别码
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_SeparatorCodeWithReviveCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.cmbSeparatorNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.cmbSeparatorNo.Text.Trim().Equals(this.cmbGroupNo.Text.Trim()))
            { 
                //分隔符不能等于编组码
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_SeparatorCodeWithGrpCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // For example, separator # with group # selected is refused here.
                if (!App.IsFocused)
                {
                    this.cmbSeparatorNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else
            {
                //赋值
                this.gsDTMFSetting.SeparatorNo = this.cmbSeparatorNo.Text.Trim();
            }
        }
        catch (Exception)
        {

        }
    }
    /// <summary>
    ///  编组号判断
    /// </summary>
    private void cmbGroupNo_SelectedIndexChanged(object sender, EventArgs e)
    {
        //禁用消息改变测功能，避免重新赋值

        if (this.isChangeSetting)
        {
            return;
        }
        try
        {
            // Runs the same kind of checks as the separator handler. When all pass, index 0 stores
            // an empty string rather than the localized "none" text, and GroupNoToIndex maps that
            // empty string back to index 0. Any other index stores the item text, such as "B".
            if (this.txtLocalDTMFNo.Text.Trim().Contains(this.cmbGroupNo.Text.Trim()))
            {
                //编组码不能包含本机识别码
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_GrpCodeWithLDTMFCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.cmbGroupNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtKillNo.Text.Trim().Contains(this.cmbGroupNo.Text.Trim()))
            {
                //编组码不能包含遥毙识别码
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_GrpCodeWithKillCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.cmbGroupNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtActiveNo.Text.Trim().Contains(this.cmbGroupNo.Text.Trim()))
            {
                //编组码不能包含遥活识别码
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_GrpCodeWithReviveCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.cmbGroupNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.cmbGroupNo.Text.Trim().Equals(this.cmbSeparatorNo.Text.Trim()))
            { 
                //编组码不能等于分隔符
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_GrpCodeWithSeparatorCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    // In this branch focus goes to the separator combo, not to the group combo.
                    this.cmbSeparatorNo.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.cmbGroupNo.SelectedIndex == 0)
            {
                //设置空，不添加编组码
                this.gsDTMFSetting.GroupNo = string.Empty;
            }
            else
            {
                //赋值
                this.gsDTMFSetting.GroupNo = this.cmbGroupNo.Text.Trim();
            }
        }
        catch (Exception)
        {

        }
    }
    /// <summary>
    /// 解码响应判断
    /// </summary>
    private void cmbDecodeRsp_SelectedIndexChanged(object sender, EventArgs e)
    {
        //禁用消息改变测功能，避免重新赋值
        if (!this.isChangeSetting)
        {
            //赋值
            this.gsDTMFSetting.DecodeRsp = this.cmbDecodeRsp.SelectedIndex;
        }
    }
    /// <summary>
    /// P码判断
    /// </summary>
    private void txtUpCode_Leave(object sender, EventArgs e)
    {
        //禁用消息改变测功能，避免重新赋值

        if (this.isChangeSetting)
        {
            return;
        }
        try
        {
            // The P code has no fixed length. It must be non-empty, pass Utils.isKeyboardChars and
            // differ from the END box text before it is stored.
            if (string.IsNullOrEmpty(this.txtUpCode.Text.Trim()))
            {
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_UpCodeIsNotNull"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtUpCode.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (!Utils.isKeyboardChars(this.txtUpCode.Text.Trim()))
            {
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_UpCodeLegality"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtUpCode.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtUpCode.Text.Trim().Equals(this.txtDownCode.Text.Trim()))
            { //P码不可等于END码
                // For example, P code "*1" with "*1" in the END box is rejected, and txtUpCode in
                // the setting object keeps its earlier value.
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_UpCodeWithDownCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtUpCode.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else
            {
                //赋值
                this.gsDTMFSetting.txtUpCode = this.txtUpCode.Text.Trim();
            }
        }
        catch (Exception)
        {

        }
    }
    /// <summary>
    /// END码判断
    /// </summary>
    private void txtDownCode_Leave(object sender, EventArgs e)
    {
        //禁用消息改变测功能，避免重新赋值

        if (this.isChangeSetting)
        {
            return;
        }
        try
        {
            // Mirror of the P code handler for the END code: it must be non-empty, pass
            // Utils.isKeyboardChars and differ from the P box text.
            if (string.IsNullOrEmpty(this.txtDownCode.Text.Trim()))
            {
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_DownCodeIsNotNull"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtDownCode.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (!Utils.isKeyboardChars(this.txtDownCode.Text.Trim()))
            {
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_DownCodeLegality"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtDownCode.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else if (this.txtDownCode.Text.Trim().Equals(this.txtUpCode.Text.Trim()))
            { //END码不可等于P码
                // Compared with the P box text as it stands, so it fails even when that text was
                // itself rejected and never stored.
                MessageBox.Show(this, App.rm.GetString("FrmDTMFSetting_DownCodeWithUpCode"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!App.IsFocused)
                {
                    this.txtDownCode.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else
            {
                //赋值
                this.gsDTMFSetting.txtDownCode = this.txtDownCode.Text.Trim();
            }
        }
        catch (Exception)
        {

        }
    }
    /// <summary>
    ///  侧音判断
    /// </summary>
    private void cmbSideTone_SelectedIndexChanged(object sender, EventArgs e)
    {
        //禁用消息改变测功能，避免重新赋值
        if (!this.isChangeSetting)
        {
            //赋值
            this.gsDTMFSetting.iSideTone = this.cmbSideTone.SelectedIndex;
        }
    }
    /// <summary>
    /// 识别码复位时间
    /// </summary>
    private void nudResetTimeLen_ValueChanged(object sender, EventArgs e)
    {
        //禁用消息改变测功能，避免重新赋值
        if (!this.isChangeSetting)
        {
            //赋值
            this.gsDTMFSetting.nudResetTimeLen = (int)this.nudResetTimeLen.Value;
        }
    }
    /// <summary>
    /// 电压调整提前时间
    /// </summary>
    private void nudBeforehandTime_ValueChanged(object sender, EventArgs e)
    {
        //禁用消息改变测功能，避免重新赋值
        if (!this.isChangeSetting)
        {
            //赋值
            this.gsDTMFSetting.nudBeforehandTime = (int)this.nudBeforehandTime.Value;
        }
    }
    /// <summary>
    /// 首码时间
    /// </summary>
    private void nudFirstCodeTime_ValueChanged(object sender, EventArgs e)
    {
        //禁用消息改变测功能，避免重新赋值
        if (!this.isChangeSetting)
        {
            //赋值
            this.gsDTMFSetting.nudFirstCodeTime = (int)this.nudFirstCodeTime.Value;
        }
    }
    /// <summary>
    /// *号码时间
    /// </summary>
    private void nudStarCodeTime_ValueChanged(object sender, EventArgs e)
    {
        //禁用消息改变测功能，避免重新赋值
        if (!this.isChangeSetting)
        {
            //赋值
            this.gsDTMFSetting.nudStarCodeTime = (int)this.nudStarCodeTime.Value;
        }
    }
    /// <summary>
    /// 识别码长度
    /// </summary>
    private void nudCodeTime_ValueChanged(object sender, EventArgs e)
    {
        //禁用消息改变测功能，避免重新赋值
        if (!this.isChangeSetting)
        {
            //赋值
            this.gsDTMFSetting.nudCodeTime = (int)this.nudCodeTime.Value;
        }
    }
    /// <summary>
    /// 识别码间隔长度
    /// </summary>
    private void nudCodeInterval_ValueChanged(object sender, EventArgs e)
    {
        //禁用消息改变测功能，避免重新赋值
        if (!this.isChangeSetting)
        {
            //赋值
            this.gsDTMFSetting.nudCodeInterval = (int)this.nudCodeInterval.Value;
        }
    }
    #endregion
    /// <summary>
    /// 第二种对应
    /// </summary>
    /// <param name="code"></param>
    /// <returns></returns>
    private int SeparatorNoToIndex(string code)
    {
        // Any code not listed, including null or an empty string, falls through with 0, the same
        // index as "A".
        int result = 0;
        switch (code)
        {
            // The mapping from A, B, C, D, * and # to 0 through 5 fits the separator combo only if
            // its six resource items are in this order; unlike the group list, Load does not
            // rebuild that list.
            case "A":
                result = 0;
                break;
            case "B":
                result = 1;
                break;
            case "C":
                result = 2;
                break;
            case "D":
                result = 3;
                break;
            case "*":
                result = 4;
                break;
            case "#":
                result = 5;
                break;
        }
        // The result is used directly as SelectedIndex in SetDTMFSetting, so it must stay below
        // the separator item count of 6.
        return result;
    }

    /// <summary>
    /// 第一种对应
    /// </summary>
    /// <param name="code"></param>
    /// <returns></returns>
    private int GroupNoToIndex(string code)
    {
        // Maps a stored group code to its position in the list Load builds. Unknown codes and null
        // give 0, the "none" entry.
        int result = 0;
        switch (code)
        {
            // The empty string is what cmbGroupNo_SelectedIndexChanged stores for "no group", so
            // it maps to the "none" item at index 0.
            case "":
                result = 0;
                break;
            case "A":
                result = 1;
                break;
            case "B":
                result = 2;
                break;
            case "C":
                result = 3;
                break;
            case "D":
                result = 4;
                break;
            case "*":
                result = 5;
                break;
            // "#" is the last item, index 6, matching the seven entries added in Load.
            case "#":
                result = 6;
                break;
        }
        return result;
    }
    #endregion
    #region 自动生成代码
    protected override void Dispose(bool disposing)
    {
        // components is never assigned in this form, so only the base Form cleanup does real work
        // here.
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Creates the controls and wires the Leave and change handlers. It also sets the numeric
    /// ranges: reset time 5 to 60, and the other five timings 30 to 1000 in steps of 10. The combo
    /// items loaded here from resources are replaced in Load, except the separator list.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDTMFSetting));
        this.label1 = new System.Windows.Forms.Label();
        this.txtLocalDTMFNo = new System.Windows.Forms.TextBox();
        this.cmbSideTone = new System.Windows.Forms.ComboBox();
        this.label7 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.txtKillNo = new System.Windows.Forms.TextBox();
        this.label3 = new System.Windows.Forms.Label();
        this.txtActiveNo = new System.Windows.Forms.TextBox();
        this.cmbSeparatorNo = new System.Windows.Forms.ComboBox();
        this.label4 = new System.Windows.Forms.Label();
        this.cmbGroupNo = new System.Windows.Forms.ComboBox();
        this.label5 = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.cmbDecodeRsp = new System.Windows.Forms.ComboBox();
        this.label8 = new System.Windows.Forms.Label();
        this.label9 = new System.Windows.Forms.Label();
        this.txtDownCode = new System.Windows.Forms.TextBox();
        this.label10 = new System.Windows.Forms.Label();
        this.txtUpCode = new System.Windows.Forms.TextBox();
        this.label11 = new System.Windows.Forms.Label();
        this.label12 = new System.Windows.Forms.Label();
        this.label13 = new System.Windows.Forms.Label();
        this.label14 = new System.Windows.Forms.Label();
        this.label15 = new System.Windows.Forms.Label();
        this.nudResetTimeLen = new System.Windows.Forms.NumericUpDown();
        this.nudBeforehandTime = new System.Windows.Forms.NumericUpDown();
        this.nudFirstCodeTime = new System.Windows.Forms.NumericUpDown();
        this.nudStarCodeTime = new System.Windows.Forms.NumericUpDown();
        this.nudCodeTime = new System.Windows.Forms.NumericUpDown();
        this.nudCodeInterval = new System.Windows.Forms.NumericUpDown();
        this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
        this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
        ((System.ComponentModel.ISupportInitialize)this.nudResetTimeLen).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.nudBeforehandTime).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.nudFirstCodeTime).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.nudStarCodeTime).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.nudCodeTime).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.nudCodeInterval).BeginInit();
        this.flowLayoutPanel1.SuspendLayout();
        this.flowLayoutPanel2.SuspendLayout();
        this.SuspendLayout();
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        resources.ApplyResources(this.txtLocalDTMFNo, "txtLocalDTMFNo");
        this.txtLocalDTMFNo.Name = "txtLocalDTMFNo";
        this.txtLocalDTMFNo.Leave += new System.EventHandler(this.txtLocalDTMFNo_Leave);
        this.cmbSideTone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbSideTone.FormattingEnabled = true;
        this.cmbSideTone.Items.AddRange(new object[] {
            resources.GetString("cmbSideTone.Items"),
            resources.GetString("cmbSideTone.Items1")});
        resources.ApplyResources(this.cmbSideTone, "cmbSideTone");
        this.cmbSideTone.Name = "cmbSideTone";
        this.cmbSideTone.SelectedIndexChanged += new System.EventHandler(this.cmbSideTone_SelectedIndexChanged);
        resources.ApplyResources(this.label7, "label7");
        this.label7.Name = "label7";
        resources.ApplyResources(this.label2, "label2");
        this.label2.Name = "label2";
        resources.ApplyResources(this.txtKillNo, "txtKillNo");
        this.txtKillNo.Name = "txtKillNo";
        this.txtKillNo.Leave += new System.EventHandler(this.txtKillNo_Leave);
        this.label3.AutoEllipsis = true;
        resources.ApplyResources(this.label3, "label3");
        this.label3.Name = "label3";
        resources.ApplyResources(this.txtActiveNo, "txtActiveNo");
        this.txtActiveNo.Name = "txtActiveNo";
        this.txtActiveNo.Leave += new System.EventHandler(this.txtActiveNo_Leave);
        this.cmbSeparatorNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbSeparatorNo.FormattingEnabled = true;
        this.cmbSeparatorNo.Items.AddRange(new object[] {
            resources.GetString("cmbSeparatorNo.Items"),
            resources.GetString("cmbSeparatorNo.Items1"),
            resources.GetString("cmbSeparatorNo.Items2"),
            resources.GetString("cmbSeparatorNo.Items3"),
            resources.GetString("cmbSeparatorNo.Items4"),
            resources.GetString("cmbSeparatorNo.Items5")});
        resources.ApplyResources(this.cmbSeparatorNo, "cmbSeparatorNo");
        this.cmbSeparatorNo.Name = "cmbSeparatorNo";
        this.cmbSeparatorNo.SelectedIndexChanged += new System.EventHandler(this.cmbSeparatorNo_SelectedIndexChanged);
        resources.ApplyResources(this.label4, "label4");
        this.label4.Name = "label4";
        this.cmbGroupNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbGroupNo.FormattingEnabled = true;
        this.cmbGroupNo.Items.AddRange(new object[] {
            resources.GetString("cmbGroupNo.Items"),
            resources.GetString("cmbGroupNo.Items1"),
            resources.GetString("cmbGroupNo.Items2"),
            resources.GetString("cmbGroupNo.Items3"),
            resources.GetString("cmbGroupNo.Items4"),
            resources.GetString("cmbGroupNo.Items5"),
            resources.GetString("cmbGroupNo.Items6")});
        resources.ApplyResources(this.cmbGroupNo, "cmbGroupNo");
        this.cmbGroupNo.Name = "cmbGroupNo";
        this.cmbGroupNo.SelectedIndexChanged += new System.EventHandler(this.cmbGroupNo_SelectedIndexChanged);
        this.label5.AutoEllipsis = true;
        resources.ApplyResources(this.label5, "label5");
        this.label5.Name = "label5";
        this.label6.AutoEllipsis = true;
        resources.ApplyResources(this.label6, "label6");
        this.label6.Name = "label6";
        this.cmbDecodeRsp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbDecodeRsp.FormattingEnabled = true;
        this.cmbDecodeRsp.Items.AddRange(new object[] {
            resources.GetString("cmbDecodeRsp.Items"),
            resources.GetString("cmbDecodeRsp.Items1"),
            resources.GetString("cmbDecodeRsp.Items2"),
            resources.GetString("cmbDecodeRsp.Items3")});
        resources.ApplyResources(this.cmbDecodeRsp, "cmbDecodeRsp");
        this.cmbDecodeRsp.Name = "cmbDecodeRsp";
        this.cmbDecodeRsp.SelectedIndexChanged += new System.EventHandler(this.cmbDecodeRsp_SelectedIndexChanged);
        resources.ApplyResources(this.label8, "label8");
        this.label8.Name = "label8";
        this.label9.AutoEllipsis = true;
        resources.ApplyResources(this.label9, "label9");
        this.label9.Name = "label9";
        resources.ApplyResources(this.txtDownCode, "txtDownCode");
        this.txtDownCode.Name = "txtDownCode";
        this.txtDownCode.Leave += new System.EventHandler(this.txtDownCode_Leave);
        resources.ApplyResources(this.label10, "label10");
        this.label10.Name = "label10";
        resources.ApplyResources(this.txtUpCode, "txtUpCode");
        this.txtUpCode.Name = "txtUpCode";
        this.txtUpCode.Leave += new System.EventHandler(this.txtUpCode_Leave);
        this.label11.AutoEllipsis = true;
        resources.ApplyResources(this.label11, "label11");
        this.label11.Name = "label11";
        resources.ApplyResources(this.label12, "label12");
        this.label12.Name = "label12";
        this.label13.AutoEllipsis = true;
        resources.ApplyResources(this.label13, "label13");
        this.label13.Name = "label13";
        this.label14.AutoEllipsis = true;
        resources.ApplyResources(this.label14, "label14");
        this.label14.Name = "label14";
        resources.ApplyResources(this.label15, "label15");
        this.label15.Name = "label15";
        resources.ApplyResources(this.nudResetTimeLen, "nudResetTimeLen");
        this.nudResetTimeLen.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
        this.nudResetTimeLen.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
        this.nudResetTimeLen.Name = "nudResetTimeLen";
        this.nudResetTimeLen.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
        this.nudResetTimeLen.ValueChanged += new System.EventHandler(this.nudResetTimeLen_ValueChanged);
        this.nudBeforehandTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
        resources.ApplyResources(this.nudBeforehandTime, "nudBeforehandTime");
        this.nudBeforehandTime.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
        this.nudBeforehandTime.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
        this.nudBeforehandTime.Name = "nudBeforehandTime";
        this.nudBeforehandTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
        this.nudBeforehandTime.ValueChanged += new System.EventHandler(this.nudBeforehandTime_ValueChanged);
        this.nudFirstCodeTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
        resources.ApplyResources(this.nudFirstCodeTime, "nudFirstCodeTime");
        this.nudFirstCodeTime.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
        this.nudFirstCodeTime.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
        this.nudFirstCodeTime.Name = "nudFirstCodeTime";
        this.nudFirstCodeTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
        this.nudFirstCodeTime.ValueChanged += new System.EventHandler(this.nudFirstCodeTime_ValueChanged);
        this.nudStarCodeTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
        resources.ApplyResources(this.nudStarCodeTime, "nudStarCodeTime");
        this.nudStarCodeTime.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
        this.nudStarCodeTime.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
        this.nudStarCodeTime.Name = "nudStarCodeTime";
        this.nudStarCodeTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
        this.nudStarCodeTime.ValueChanged += new System.EventHandler(this.nudStarCodeTime_ValueChanged);
        this.nudCodeTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
        resources.ApplyResources(this.nudCodeTime, "nudCodeTime");
        this.nudCodeTime.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
        this.nudCodeTime.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
        this.nudCodeTime.Name = "nudCodeTime";
        this.nudCodeTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
        this.nudCodeTime.ValueChanged += new System.EventHandler(this.nudCodeTime_ValueChanged);
        this.nudCodeInterval.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
        resources.ApplyResources(this.nudCodeInterval, "nudCodeInterval");
        this.nudCodeInterval.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
        this.nudCodeInterval.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
        this.nudCodeInterval.Name = "nudCodeInterval";
        this.nudCodeInterval.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
        this.nudCodeInterval.ValueChanged += new System.EventHandler(this.nudCodeInterval_ValueChanged);
        this.flowLayoutPanel1.Controls.Add(this.label1);
        this.flowLayoutPanel1.Controls.Add(this.txtLocalDTMFNo);
        this.flowLayoutPanel1.Controls.Add(this.label2);
        this.flowLayoutPanel1.Controls.Add(this.txtKillNo);
        this.flowLayoutPanel1.Controls.Add(this.label4);
        this.flowLayoutPanel1.Controls.Add(this.cmbSeparatorNo);
        this.flowLayoutPanel1.Controls.Add(this.label8);
        this.flowLayoutPanel1.Controls.Add(this.cmbDecodeRsp);
        this.flowLayoutPanel1.Controls.Add(this.label10);
        this.flowLayoutPanel1.Controls.Add(this.txtUpCode);
        this.flowLayoutPanel1.Controls.Add(this.label7);
        this.flowLayoutPanel1.Controls.Add(this.cmbSideTone);
        this.flowLayoutPanel1.Controls.Add(this.label12);
        this.flowLayoutPanel1.Controls.Add(this.nudFirstCodeTime);
        this.flowLayoutPanel1.Controls.Add(this.label15);
        this.flowLayoutPanel1.Controls.Add(this.nudCodeTime);
        resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
        this.flowLayoutPanel1.Name = "flowLayoutPanel1";
        this.flowLayoutPanel2.Controls.Add(this.label3);
        this.flowLayoutPanel2.Controls.Add(this.txtActiveNo);
        this.flowLayoutPanel2.Controls.Add(this.label5);
        this.flowLayoutPanel2.Controls.Add(this.cmbGroupNo);
        this.flowLayoutPanel2.Controls.Add(this.label6);
        this.flowLayoutPanel2.Controls.Add(this.nudResetTimeLen);
        this.flowLayoutPanel2.Controls.Add(this.label9);
        this.flowLayoutPanel2.Controls.Add(this.txtDownCode);
        this.flowLayoutPanel2.Controls.Add(this.label13);
        this.flowLayoutPanel2.Controls.Add(this.nudBeforehandTime);
        this.flowLayoutPanel2.Controls.Add(this.label11);
        this.flowLayoutPanel2.Controls.Add(this.nudStarCodeTime);
        this.flowLayoutPanel2.Controls.Add(this.label14);
        this.flowLayoutPanel2.Controls.Add(this.nudCodeInterval);
        resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
        this.flowLayoutPanel2.Name = "flowLayoutPanel2";
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.flowLayoutPanel2);
        this.Controls.Add(this.flowLayoutPanel1);
        this.Name = "FrmDTMFSetting";
        this.ShowIcon = false;
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmDTMFSetting_FormClosed);
        this.Load += new System.EventHandler(this.FrmDTMFSetting_Load);
        ((System.ComponentModel.ISupportInitialize)this.nudResetTimeLen).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.nudBeforehandTime).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.nudFirstCodeTime).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.nudStarCodeTime).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.nudCodeTime).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.nudCodeInterval).EndInit();
        this.flowLayoutPanel1.ResumeLayout(false);
        this.flowLayoutPanel1.PerformLayout();
        this.flowLayoutPanel2.ResumeLayout(false);
        this.flowLayoutPanel2.PerformLayout();
        this.ResumeLayout(false);

    }
    /// <summary>
    /// When true, every Leave and change handler returns without validating or writing.
    /// SetDTMFSetting turns it off in its finally block, and Load turns it on.
    /// </summary>
    private bool isChangeSetting = false;
    /// <summary>
    /// The setting object that SetDTMFSetting or SetDTMFSettingStruct supplies and that the
    /// handlers update field by field. It is null until one of them runs.
    /// </summary>
    private DTMFSettingForm gsDTMFSetting;

    /// <summary>
    /// The single tracked window. Once it is disposed, GetFrmDTMFSetting replaces it and
    /// IsDTMFSettingFormOpen reports false.
    /// </summary>
    private static FrmDTMFSetting instance;

    /// <summary>
    /// Checked in Dispose but never assigned in this form, so it stays null.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txtLocalDTMFNo;
    private System.Windows.Forms.ComboBox cmbSideTone;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox txtKillNo;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox txtActiveNo;
    private System.Windows.Forms.ComboBox cmbSeparatorNo;
    private System.Windows.Forms.Label label4;
    /// <summary>
    /// The group combo's text is read by the three code validators and compared with the separator.
    /// Its index 0 stands for "no group".
    /// </summary>
    private System.Windows.Forms.ComboBox cmbGroupNo;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.ComboBox cmbDecodeRsp;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.TextBox txtDownCode;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.TextBox txtUpCode;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label15;
    /// <summary>
    /// Holds the reset time, limited to 5 to 60. Its value is truncated to int when stored as
    /// nudResetTimeLen.
    /// </summary>
    private System.Windows.Forms.NumericUpDown nudResetTimeLen;
    private System.Windows.Forms.NumericUpDown nudBeforehandTime;
    private System.Windows.Forms.NumericUpDown nudFirstCodeTime;
    private System.Windows.Forms.NumericUpDown nudStarCodeTime;
    private System.Windows.Forms.NumericUpDown nudCodeTime;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
    private System.Windows.Forms.NumericUpDown nudCodeInterval;
    #endregion
}
