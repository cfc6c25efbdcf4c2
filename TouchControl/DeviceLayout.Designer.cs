namespace TouchControl
{
  partial class DeviceLayout
  {
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      pnlSpacer = new System.Windows.Forms.Panel();
      buttonContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
      enabledToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      imageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      setImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      setPressedImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      nonePressedButtonImage = new System.Windows.Forms.ToolStripMenuItem();
      autoPressedButtonImage = new System.Windows.Forms.ToolStripMenuItem();
      selectPressedButtonImage = new System.Windows.Forms.ToolStripMenuItem();
      iconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      resetImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      setBackgroundColorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      clearBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      blackBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      whiteBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      blueBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      redBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      greenBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      yellowBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      orangeBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      purpleBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      brownBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      cyanBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      magentaBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      grayBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      lightGrayBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      darkGrayBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      transDarkBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      transLightBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      transExtraLightBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      customBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      txtCustomBackgroundColor = new System.Windows.Forms.ToolStripTextBox();
      backgroundColorToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      roundedBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      disableAnimationSeparator = new System.Windows.Forms.ToolStripSeparator();
      disableAnimationtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      showLabelOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      onTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      hideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      setTextSizeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      setSmallTextToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      setMediumTextToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      setLargeTextToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      setXLargeTextToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      setXXLargeTextToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      labelColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      blackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      whiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      blueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      redToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      greenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      yellowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      orangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      purpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      brownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      cyanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      magentaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      grayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      lightGrayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      darkGrayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      customTextColorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      customTextColorMenuTextBox = new System.Windows.Forms.ToolStripTextBox();
      toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      touchTipMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      otherTouchTipMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      buttonSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      delayTouchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      autoExecExitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      autoExecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      autoAppearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      autoResumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      autoExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      touchMoveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      moveVerticalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      moveHorizontalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      moveAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      constrainedMoveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      pinnedMoveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      disableFlicksMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      layoutMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      bringToFrontMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      sendToBackMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      rotateToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      centerHorzMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      centerVertMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      alignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      alignTopsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      alignBottomsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      alignLeftsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      alignRightsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      shortcutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      enableShortcutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      shortcutsToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      confirmShortcutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      alertShortcutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      stationaryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      buttonPropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      copyButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      undoButtonChangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      propagateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      hideInDesignerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      linkTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      saveGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      watchIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      watchButtonBackgroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      watchDefaultBackgroundItem = new System.Windows.Forms.ToolStripMenuItem();
      watchLightBackgroundItem = new System.Windows.Forms.ToolStripMenuItem();
      watchDarkBackgroundItem = new System.Windows.Forms.ToolStripMenuItem();
      watchBlueBackgroundItem = new System.Windows.Forms.ToolStripMenuItem();
      watchTransparentBackgroundItem = new System.Windows.Forms.ToolStripMenuItem();
      watchHTTPDirectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      setButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      lblButtonInfo = new System.Windows.Forms.Label();
      groupBox1 = new System.Windows.Forms.GroupBox();
      label53 = new System.Windows.Forms.Label();
      pictureBox3 = new System.Windows.Forms.PictureBox();
      label51 = new System.Windows.Forms.Label();
      pictureBox1 = new System.Windows.Forms.PictureBox();
      label52 = new System.Windows.Forms.Label();
      pictureBox2 = new System.Windows.Forms.PictureBox();
      buttonContextMenu.SuspendLayout();
      groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)pictureBox3).BeginInit();
      ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
      ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
      SuspendLayout();
      // 
      // pnlSpacer
      // 
      pnlSpacer.BackColor = System.Drawing.Color.FromArgb(35, 35, 30);
      pnlSpacer.Location = new System.Drawing.Point(320, 0);
      pnlSpacer.Name = "pnlSpacer";
      pnlSpacer.Size = new System.Drawing.Size(18, 420);
      pnlSpacer.TabIndex = 20;
      pnlSpacer.Visible = false;
      // 
      // buttonContextMenu
      // 
      buttonContextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
      buttonContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { enabledToolStripMenuItem, imageToolStripMenuItem, showLabelOnToolStripMenuItem, otherTouchTipMenuItem, buttonSizeToolStripMenuItem, delayTouchToolStripMenuItem, autoExecExitToolStripMenuItem1, touchMoveMenuItem, layoutMenuItem1, alignToolStripMenuItem, shortcutsToolStripMenuItem, stationaryMenuItem, buttonPropertiesMenuItem, testToolStripMenuItem, copyButtonToolStripMenuItem, deleteToolStripMenuItem, undoButtonChangeToolStripMenuItem, selectAllMenuItem, propagateMenuItem, hideInDesignerMenuItem, linkTemplateToolStripMenuItem, saveGroupToolStripMenuItem, watchIndexToolStripMenuItem, watchButtonBackgroundToolStripMenuItem, watchHTTPDirectToolStripMenuItem });
      buttonContextMenu.Name = "buttonContextMenu";
      buttonContextMenu.ShowCheckMargin = true;
      buttonContextMenu.ShowImageMargin = false;
      buttonContextMenu.Size = new System.Drawing.Size(368, 954);
      buttonContextMenu.KeyDown += buttonContextMenu_KeyDown;
      buttonContextMenu.KeyUp += buttonContextMenu_KeyUp;
      buttonContextMenu.VisibleChanged += buttonContextMenu_VisibleChanged;
      // 
      // enabledToolStripMenuItem
      // 
      enabledToolStripMenuItem.Name = "enabledToolStripMenuItem";
      enabledToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      enabledToolStripMenuItem.Text = "Enabled";
      enabledToolStripMenuItem.Click += enabledToolStripMenuItem_Click;
      // 
      // imageToolStripMenuItem
      // 
      imageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { setImageToolStripMenuItem, setPressedImageToolStripMenuItem, iconToolStripMenuItem, resetImageToolStripMenuItem, setBackgroundColorMenuItem, disableAnimationSeparator, disableAnimationtoolStripMenuItem });
      ((System.Windows.Forms.ToolStripDropDownMenu)imageToolStripMenuItem.DropDown).ShowCheckMargin = true;
      ((System.Windows.Forms.ToolStripDropDownMenu)imageToolStripMenuItem.DropDown).ShowImageMargin = false;
      imageToolStripMenuItem.Name = "imageToolStripMenuItem";
      imageToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      imageToolStripMenuItem.Text = "Image";
      // 
      // setImageToolStripMenuItem
      // 
      setImageToolStripMenuItem.Name = "setImageToolStripMenuItem";
      setImageToolStripMenuItem.Size = new System.Drawing.Size(381, 44);
      setImageToolStripMenuItem.Text = "Select New Image";
      setImageToolStripMenuItem.Click += setImageToolStripMenuItem_Click;
      // 
      // setPressedImageToolStripMenuItem
      // 
      setPressedImageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { nonePressedButtonImage, autoPressedButtonImage, selectPressedButtonImage });
      ((System.Windows.Forms.ToolStripDropDownMenu)setPressedImageToolStripMenuItem.DropDown).ShowCheckMargin = true;
      ((System.Windows.Forms.ToolStripDropDownMenu)setPressedImageToolStripMenuItem.DropDown).ShowImageMargin = false;
      setPressedImageToolStripMenuItem.Name = "setPressedImageToolStripMenuItem";
      setPressedImageToolStripMenuItem.Size = new System.Drawing.Size(381, 44);
      setPressedImageToolStripMenuItem.Text = "Pressed Image [None]";
      // 
      // nonePressedButtonImage
      // 
      nonePressedButtonImage.Checked = true;
      nonePressedButtonImage.CheckState = System.Windows.Forms.CheckState.Checked;
      nonePressedButtonImage.Name = "nonePressedButtonImage";
      nonePressedButtonImage.Size = new System.Drawing.Size(226, 44);
      nonePressedButtonImage.Text = "None";
      nonePressedButtonImage.Click += nonePressedButtonImage_Click;
      // 
      // autoPressedButtonImage
      // 
      autoPressedButtonImage.Name = "autoPressedButtonImage";
      autoPressedButtonImage.Size = new System.Drawing.Size(226, 44);
      autoPressedButtonImage.Text = "Auto";
      autoPressedButtonImage.Click += autoPressedButtonImage_Click;
      // 
      // selectPressedButtonImage
      // 
      selectPressedButtonImage.Name = "selectPressedButtonImage";
      selectPressedButtonImage.Size = new System.Drawing.Size(226, 44);
      selectPressedButtonImage.Text = "Select...";
      selectPressedButtonImage.Click += selectPressedButtonImage_Click;
      // 
      // iconToolStripMenuItem
      // 
      iconToolStripMenuItem.Name = "iconToolStripMenuItem";
      iconToolStripMenuItem.Size = new System.Drawing.Size(381, 44);
      iconToolStripMenuItem.Text = "Icon...";
      iconToolStripMenuItem.Click += iconToolStripMenuItem_Click;
      // 
      // resetImageToolStripMenuItem
      // 
      resetImageToolStripMenuItem.Name = "resetImageToolStripMenuItem";
      resetImageToolStripMenuItem.Size = new System.Drawing.Size(381, 44);
      resetImageToolStripMenuItem.Text = "Reset Size";
      resetImageToolStripMenuItem.Click += resetImageToolStripMenuItem_Click;
      // 
      // setBackgroundColorMenuItem
      // 
      setBackgroundColorMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { clearBackgroundMenuItem, blackBackgroundMenuItem, whiteBackgroundMenuItem, blueBackgroundMenuItem, redBackgroundMenuItem, greenBackgroundMenuItem, yellowBackgroundMenuItem, orangeBackgroundMenuItem, purpleBackgroundMenuItem, brownBackgroundMenuItem, cyanBackgroundMenuItem, magentaBackgroundMenuItem, grayBackgroundMenuItem, lightGrayBackgroundMenuItem, darkGrayBackgroundMenuItem, transDarkBackgroundMenuItem, transLightBackgroundMenuItem, transExtraLightBackgroundMenuItem, customBackgroundMenuItem, backgroundColorToolStripSeparator, roundedBackgroundMenuItem });
      ((System.Windows.Forms.ToolStripDropDownMenu)setBackgroundColorMenuItem.DropDown).ShowCheckMargin = true;
      ((System.Windows.Forms.ToolStripDropDownMenu)setBackgroundColorMenuItem.DropDown).ShowImageMargin = false;
      setBackgroundColorMenuItem.Name = "setBackgroundColorMenuItem";
      setBackgroundColorMenuItem.Size = new System.Drawing.Size(381, 44);
      setBackgroundColorMenuItem.Text = "Set Background Color";
      setBackgroundColorMenuItem.Visible = false;
      setBackgroundColorMenuItem.Click += setBackgroundColorMenuItem_Click;
      // 
      // clearBackgroundMenuItem
      // 
      clearBackgroundMenuItem.Name = "clearBackgroundMenuItem";
      clearBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      clearBackgroundMenuItem.Text = "Clear";
      clearBackgroundMenuItem.Click += clearBackgroundMenuItem_Click;
      // 
      // blackBackgroundMenuItem
      // 
      blackBackgroundMenuItem.Name = "blackBackgroundMenuItem";
      blackBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      blackBackgroundMenuItem.Text = "Black";
      blackBackgroundMenuItem.Click += blackBackgroundMenuItem_Click;
      // 
      // whiteBackgroundMenuItem
      // 
      whiteBackgroundMenuItem.Name = "whiteBackgroundMenuItem";
      whiteBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      whiteBackgroundMenuItem.Text = "White";
      whiteBackgroundMenuItem.Click += whiteBackgroundMenuItem_Click;
      // 
      // blueBackgroundMenuItem
      // 
      blueBackgroundMenuItem.Name = "blueBackgroundMenuItem";
      blueBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      blueBackgroundMenuItem.Text = "Blue";
      blueBackgroundMenuItem.Click += blueBackgroundMenuItem_Click;
      // 
      // redBackgroundMenuItem
      // 
      redBackgroundMenuItem.Name = "redBackgroundMenuItem";
      redBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      redBackgroundMenuItem.Text = "Red";
      redBackgroundMenuItem.Click += redBackgroundMenuItem_Click;
      // 
      // greenBackgroundMenuItem
      // 
      greenBackgroundMenuItem.Name = "greenBackgroundMenuItem";
      greenBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      greenBackgroundMenuItem.Text = "Gree&n";
      greenBackgroundMenuItem.Click += greenBackgroundMenuItem_Click;
      // 
      // yellowBackgroundMenuItem
      // 
      yellowBackgroundMenuItem.Name = "yellowBackgroundMenuItem";
      yellowBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      yellowBackgroundMenuItem.Text = "Yellow";
      yellowBackgroundMenuItem.Click += yellowBackgroundMenuItem_Click;
      // 
      // orangeBackgroundMenuItem
      // 
      orangeBackgroundMenuItem.Name = "orangeBackgroundMenuItem";
      orangeBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      orangeBackgroundMenuItem.Text = "Orange";
      orangeBackgroundMenuItem.Click += orangeBackgroundMenuItem_Click;
      // 
      // purpleBackgroundMenuItem
      // 
      purpleBackgroundMenuItem.Name = "purpleBackgroundMenuItem";
      purpleBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      purpleBackgroundMenuItem.Text = "Purple";
      purpleBackgroundMenuItem.Click += purpleBackgroundMenuItem_Click;
      // 
      // brownBackgroundMenuItem
      // 
      brownBackgroundMenuItem.Name = "brownBackgroundMenuItem";
      brownBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      brownBackgroundMenuItem.Text = "Brown";
      brownBackgroundMenuItem.Click += brownBackgroundMenuItem_Click;
      // 
      // cyanBackgroundMenuItem
      // 
      cyanBackgroundMenuItem.Name = "cyanBackgroundMenuItem";
      cyanBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      cyanBackgroundMenuItem.Text = "Cyan";
      cyanBackgroundMenuItem.Click += cyanBackgroundMenuItem_Click;
      // 
      // magentaBackgroundMenuItem
      // 
      magentaBackgroundMenuItem.Name = "magentaBackgroundMenuItem";
      magentaBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      magentaBackgroundMenuItem.Text = "Magenta";
      magentaBackgroundMenuItem.Click += magentaBackgroundMenuItem_Click;
      // 
      // grayBackgroundMenuItem
      // 
      grayBackgroundMenuItem.Name = "grayBackgroundMenuItem";
      grayBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      grayBackgroundMenuItem.Text = "Gray";
      grayBackgroundMenuItem.Click += grayBackgroundMenuItem_Click;
      // 
      // lightGrayBackgroundMenuItem
      // 
      lightGrayBackgroundMenuItem.Name = "lightGrayBackgroundMenuItem";
      lightGrayBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      lightGrayBackgroundMenuItem.Text = "Light Gray";
      lightGrayBackgroundMenuItem.Click += lightGrayBackgroundMenuItem_Click;
      // 
      // darkGrayBackgroundMenuItem
      // 
      darkGrayBackgroundMenuItem.Name = "darkGrayBackgroundMenuItem";
      darkGrayBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      darkGrayBackgroundMenuItem.Text = "Dark Gray";
      darkGrayBackgroundMenuItem.Click += darkGrayBackgroundMenuItem_Click;
      // 
      // transDarkBackgroundMenuItem
      // 
      transDarkBackgroundMenuItem.Name = "transDarkBackgroundMenuItem";
      transDarkBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      transDarkBackgroundMenuItem.Text = "Translucent Dark";
      transDarkBackgroundMenuItem.Click += transDarkBackgroundMenuItem_Click;
      // 
      // transLightBackgroundMenuItem
      // 
      transLightBackgroundMenuItem.Name = "transLightBackgroundMenuItem";
      transLightBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      transLightBackgroundMenuItem.Text = "Translucent Light";
      transLightBackgroundMenuItem.Click += transLightBackgroundMenuItem_Click;
      // 
      // transExtraLightBackgroundMenuItem
      // 
      transExtraLightBackgroundMenuItem.Name = "transExtraLightBackgroundMenuItem";
      transExtraLightBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      transExtraLightBackgroundMenuItem.Text = "Translucent Extra Light";
      transExtraLightBackgroundMenuItem.Click += transExtraLightBackgroundMenuItem_Click;
      // 
      // customBackgroundMenuItem
      // 
      customBackgroundMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { txtCustomBackgroundColor });
      ((System.Windows.Forms.ToolStripDropDownMenu)customBackgroundMenuItem.DropDown).ShowCheckMargin = false;
      ((System.Windows.Forms.ToolStripDropDownMenu)customBackgroundMenuItem.DropDown).ShowImageMargin = false;
      customBackgroundMenuItem.Name = "customBackgroundMenuItem";
      customBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      customBackgroundMenuItem.Text = "Custom...";
      customBackgroundMenuItem.ToolTipText = "Click here to open color picker.\r\nHover to enter HEX color code.";
      customBackgroundMenuItem.Click += customBackgroundMenuItem_Click;
      // Under Mono, Enter in the text box closes the menu as an item click instead of raising KeyDown;
      // the entry is applied once the menu has closed.
      customBackgroundMenuItem.DropDown.Closed += (s, e) => { if (e.CloseReason == System.Windows.Forms.ToolStripDropDownCloseReason.ItemClicked) BeginInvoke((System.Windows.Forms.MethodInvoker)(() => txtCustomBackgroundColor_KeyDown(s, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Return)))); };
      // 
      // txtCustomBackgroundColor
      // 
      txtCustomBackgroundColor.AcceptsReturn = true;
      txtCustomBackgroundColor.Font = new System.Drawing.Font("Segoe UI", 9F);
      txtCustomBackgroundColor.Name = "txtCustomBackgroundColor";
      txtCustomBackgroundColor.Size = new System.Drawing.Size(100, 39);
      txtCustomBackgroundColor.KeyDown += txtCustomBackgroundColor_KeyDown;
      // 
      // backgroundColorToolStripSeparator
      // 
      backgroundColorToolStripSeparator.Name = "backgroundColorToolStripSeparator";
      backgroundColorToolStripSeparator.Size = new System.Drawing.Size(383, 6);
      // 
      // roundedBackgroundMenuItem
      // 
      roundedBackgroundMenuItem.Name = "roundedBackgroundMenuItem";
      roundedBackgroundMenuItem.Size = new System.Drawing.Size(386, 44);
      roundedBackgroundMenuItem.Text = "Rounded Corners";
      roundedBackgroundMenuItem.Click += roundedBackgroundMenuItem_Click;
      // 
      // disableAnimationSeparator
      // 
      disableAnimationSeparator.Name = "disableAnimationSeparator";
      disableAnimationSeparator.Size = new System.Drawing.Size(378, 6);
      // 
      // disableAnimationtoolStripMenuItem
      // 
      disableAnimationtoolStripMenuItem.Name = "disableAnimationtoolStripMenuItem";
      disableAnimationtoolStripMenuItem.Size = new System.Drawing.Size(381, 44);
      disableAnimationtoolStripMenuItem.Text = "Disable Animation";
      disableAnimationtoolStripMenuItem.Click += disableAnimationtoolStripMenuItem_Click;
      // 
      // showLabelOnToolStripMenuItem
      // 
      showLabelOnToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { onTopToolStripMenuItem, hideToolStripMenuItem, setTextSizeToolStripMenuItem1, labelColorToolStripMenuItem, toolStripSeparator4, touchTipMenuItem });
      ((System.Windows.Forms.ToolStripDropDownMenu)showLabelOnToolStripMenuItem.DropDown).ShowCheckMargin = true;
      ((System.Windows.Forms.ToolStripDropDownMenu)showLabelOnToolStripMenuItem.DropDown).ShowImageMargin = false;
      showLabelOnToolStripMenuItem.Name = "showLabelOnToolStripMenuItem";
      showLabelOnToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      showLabelOnToolStripMenuItem.Text = "Text";
      // 
      // onTopToolStripMenuItem
      // 
      onTopToolStripMenuItem.Name = "onTopToolStripMenuItem";
      onTopToolStripMenuItem.Size = new System.Drawing.Size(309, 44);
      onTopToolStripMenuItem.Text = "Show Text";
      onTopToolStripMenuItem.Click += onTopToolStripMenuItem_Click;
      // 
      // hideToolStripMenuItem
      // 
      hideToolStripMenuItem.Name = "hideToolStripMenuItem";
      hideToolStripMenuItem.Size = new System.Drawing.Size(309, 44);
      hideToolStripMenuItem.Text = "Hide Text";
      hideToolStripMenuItem.Click += hideToolStripMenuItem_Click;
      // 
      // setTextSizeToolStripMenuItem1
      // 
      setTextSizeToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { setSmallTextToolStripMenuItem1, setMediumTextToolStripMenuItem1, setLargeTextToolStripMenuItem1, setXLargeTextToolStripMenuItem1, setXXLargeTextToolStripMenuItem1 });
      ((System.Windows.Forms.ToolStripDropDownMenu)setTextSizeToolStripMenuItem1.DropDown).ShowCheckMargin = true;
      ((System.Windows.Forms.ToolStripDropDownMenu)setTextSizeToolStripMenuItem1.DropDown).ShowImageMargin = false;
      setTextSizeToolStripMenuItem1.Name = "setTextSizeToolStripMenuItem1";
      setTextSizeToolStripMenuItem1.Size = new System.Drawing.Size(309, 44);
      setTextSizeToolStripMenuItem1.Text = "Text Size";
      // 
      // setSmallTextToolStripMenuItem1
      // 
      setSmallTextToolStripMenuItem1.Name = "setSmallTextToolStripMenuItem1";
      setSmallTextToolStripMenuItem1.Size = new System.Drawing.Size(243, 44);
      setSmallTextToolStripMenuItem1.Text = "Small";
      setSmallTextToolStripMenuItem1.Click += smallTextToolStripMenuItem1_Click;
      // 
      // setMediumTextToolStripMenuItem1
      // 
      setMediumTextToolStripMenuItem1.Checked = true;
      setMediumTextToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
      setMediumTextToolStripMenuItem1.Name = "setMediumTextToolStripMenuItem1";
      setMediumTextToolStripMenuItem1.Size = new System.Drawing.Size(243, 44);
      setMediumTextToolStripMenuItem1.Text = "Medium";
      setMediumTextToolStripMenuItem1.Click += mediumTextToolStripMenuItem1_Click;
      // 
      // setLargeTextToolStripMenuItem1
      // 
      setLargeTextToolStripMenuItem1.Name = "setLargeTextToolStripMenuItem1";
      setLargeTextToolStripMenuItem1.Size = new System.Drawing.Size(243, 44);
      setLargeTextToolStripMenuItem1.Text = "Large";
      setLargeTextToolStripMenuItem1.Click += largeTextToolStripMenuItem1_Click;
      // 
      // setXLargeTextToolStripMenuItem1
      // 
      setXLargeTextToolStripMenuItem1.Name = "setXLargeTextToolStripMenuItem1";
      setXLargeTextToolStripMenuItem1.Size = new System.Drawing.Size(243, 44);
      setXLargeTextToolStripMenuItem1.Text = "X-Large";
      setXLargeTextToolStripMenuItem1.Click += xLargeTextToolStripMenuItem1_Click;
      // 
      // setXXLargeTextToolStripMenuItem1
      // 
      setXXLargeTextToolStripMenuItem1.Name = "setXXLargeTextToolStripMenuItem1";
      setXXLargeTextToolStripMenuItem1.Size = new System.Drawing.Size(243, 44);
      setXXLargeTextToolStripMenuItem1.Text = "XX-Large";
      setXXLargeTextToolStripMenuItem1.Click += xxLargeTextToolStripMenuItem1_Click;
      // 
      // labelColorToolStripMenuItem
      // 
      labelColorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { blackToolStripMenuItem, whiteToolStripMenuItem, blueToolStripMenuItem, redToolStripMenuItem, greenToolStripMenuItem, yellowToolStripMenuItem, orangeToolStripMenuItem, purpleToolStripMenuItem, brownToolStripMenuItem, cyanToolStripMenuItem, magentaToolStripMenuItem, grayToolStripMenuItem, lightGrayToolStripMenuItem, darkGrayToolStripMenuItem, customTextColorMenuItem });
      ((System.Windows.Forms.ToolStripDropDownMenu)labelColorToolStripMenuItem.DropDown).ShowCheckMargin = true;
      ((System.Windows.Forms.ToolStripDropDownMenu)labelColorToolStripMenuItem.DropDown).ShowImageMargin = false;
      labelColorToolStripMenuItem.Name = "labelColorToolStripMenuItem";
      labelColorToolStripMenuItem.Size = new System.Drawing.Size(309, 44);
      labelColorToolStripMenuItem.Text = "Text Color";
      // 
      // blackToolStripMenuItem
      // 
      blackToolStripMenuItem.Name = "blackToolStripMenuItem";
      blackToolStripMenuItem.Size = new System.Drawing.Size(248, 44);
      blackToolStripMenuItem.Text = "Black";
      blackToolStripMenuItem.Click += blackToolStripMenuItem_Click;
      // 
      // whiteToolStripMenuItem
      // 
      whiteToolStripMenuItem.Name = "whiteToolStripMenuItem";
      whiteToolStripMenuItem.Size = new System.Drawing.Size(248, 44);
      whiteToolStripMenuItem.Text = "White";
      whiteToolStripMenuItem.Click += whiteToolStripMenuItem_Click;
      // 
      // blueToolStripMenuItem
      // 
      blueToolStripMenuItem.Name = "blueToolStripMenuItem";
      blueToolStripMenuItem.Size = new System.Drawing.Size(248, 44);
      blueToolStripMenuItem.Text = "Blue";
      blueToolStripMenuItem.Click += blueToolStripMenuItem_Click;
      // 
      // redToolStripMenuItem
      // 
      redToolStripMenuItem.Name = "redToolStripMenuItem";
      redToolStripMenuItem.Size = new System.Drawing.Size(248, 44);
      redToolStripMenuItem.Text = "Red";
      redToolStripMenuItem.Click += redToolStripMenuItem_Click;
      // 
      // greenToolStripMenuItem
      // 
      greenToolStripMenuItem.Name = "greenToolStripMenuItem";
      greenToolStripMenuItem.Size = new System.Drawing.Size(248, 44);
      greenToolStripMenuItem.Text = "Gree&n";
      greenToolStripMenuItem.Click += greenToolStripMenuItem_Click;
      // 
      // yellowToolStripMenuItem
      // 
      yellowToolStripMenuItem.Name = "yellowToolStripMenuItem";
      yellowToolStripMenuItem.Size = new System.Drawing.Size(248, 44);
      yellowToolStripMenuItem.Text = "Yellow";
      yellowToolStripMenuItem.Click += yellowToolStripMenuItem_Click;
      // 
      // orangeToolStripMenuItem
      // 
      orangeToolStripMenuItem.Name = "orangeToolStripMenuItem";
      orangeToolStripMenuItem.Size = new System.Drawing.Size(248, 44);
      orangeToolStripMenuItem.Text = "Orange";
      orangeToolStripMenuItem.Click += orangeToolStripMenuItem_Click;
      // 
      // purpleToolStripMenuItem
      // 
      purpleToolStripMenuItem.Name = "purpleToolStripMenuItem";
      purpleToolStripMenuItem.Size = new System.Drawing.Size(248, 44);
      purpleToolStripMenuItem.Text = "Purple";
      purpleToolStripMenuItem.Click += purpleToolStripMenuItem_Click;
      // 
      // brownToolStripMenuItem
      // 
      brownToolStripMenuItem.Name = "brownToolStripMenuItem";
      brownToolStripMenuItem.Size = new System.Drawing.Size(248, 44);
      brownToolStripMenuItem.Text = "Brown";
      brownToolStripMenuItem.Click += brownToolStripMenuItem_Click;
      // 
      // cyanToolStripMenuItem
      // 
      cyanToolStripMenuItem.Name = "cyanToolStripMenuItem";
      cyanToolStripMenuItem.Size = new System.Drawing.Size(248, 44);
      cyanToolStripMenuItem.Text = "Cyan";
      cyanToolStripMenuItem.Click += cyanToolStripMenuItem_Click;
      // 
      // magentaToolStripMenuItem
      // 
      magentaToolStripMenuItem.Name = "magentaToolStripMenuItem";
      magentaToolStripMenuItem.Size = new System.Drawing.Size(248, 44);
      magentaToolStripMenuItem.Text = "Magenta";
      magentaToolStripMenuItem.Click += magentaToolStripMenuItem_Click;
      // 
      // grayToolStripMenuItem
      // 
      grayToolStripMenuItem.Name = "grayToolStripMenuItem";
      grayToolStripMenuItem.Size = new System.Drawing.Size(248, 44);
      grayToolStripMenuItem.Text = "Gray";
      grayToolStripMenuItem.Click += grayToolStripMenuItem_Click;
      // 
      // lightGrayToolStripMenuItem
      // 
      lightGrayToolStripMenuItem.Name = "lightGrayToolStripMenuItem";
      lightGrayToolStripMenuItem.Size = new System.Drawing.Size(248, 44);
      lightGrayToolStripMenuItem.Text = "LightGray";
      lightGrayToolStripMenuItem.Click += lightGrayToolStripMenuItem_Click;
      // 
      // darkGrayToolStripMenuItem
      // 
      darkGrayToolStripMenuItem.Name = "darkGrayToolStripMenuItem";
      darkGrayToolStripMenuItem.Size = new System.Drawing.Size(248, 44);
      darkGrayToolStripMenuItem.Text = "DarkGray";
      darkGrayToolStripMenuItem.Click += darkGrayToolStripMenuItem_Click;
      // 
      // customTextColorMenuItem
      // 
      customTextColorMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { customTextColorMenuTextBox });
      ((System.Windows.Forms.ToolStripDropDownMenu)customTextColorMenuItem.DropDown).ShowCheckMargin = false;
      ((System.Windows.Forms.ToolStripDropDownMenu)customTextColorMenuItem.DropDown).ShowImageMargin = false;
      customTextColorMenuItem.Name = "customTextColorMenuItem";
      customTextColorMenuItem.Size = new System.Drawing.Size(248, 44);
      customTextColorMenuItem.Text = "Custom...";
      customTextColorMenuItem.ToolTipText = "Click here to open color picker.\r\nHover to enter HEX color code.";
      customTextColorMenuItem.Click += customTextColorMenuItem_Click;
      // Under Mono, Enter in the text box closes the menu as an item click instead of raising KeyDown;
      // the entry is applied once the menu has closed.
      customTextColorMenuItem.DropDown.Closed += (s, e) => { if (e.CloseReason == System.Windows.Forms.ToolStripDropDownCloseReason.ItemClicked) BeginInvoke((System.Windows.Forms.MethodInvoker)(() => customTextColorMenuTextBox_KeyDown(s, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Return)))); };
      // 
      // customTextColorMenuTextBox
      // 
      customTextColorMenuTextBox.AcceptsReturn = true;
      customTextColorMenuTextBox.Font = new System.Drawing.Font("Segoe UI", 9F);
      customTextColorMenuTextBox.Name = "customTextColorMenuTextBox";
      customTextColorMenuTextBox.Size = new System.Drawing.Size(100, 39);
      customTextColorMenuTextBox.KeyDown += customTextColorMenuTextBox_KeyDown;
      // 
      // toolStripSeparator4
      // 
      toolStripSeparator4.Name = "toolStripSeparator4";
      toolStripSeparator4.Size = new System.Drawing.Size(306, 6);
      // 
      // touchTipMenuItem
      // 
      touchTipMenuItem.Name = "touchTipMenuItem";
      touchTipMenuItem.Size = new System.Drawing.Size(309, 44);
      touchTipMenuItem.Text = "Show TouchTip";
      touchTipMenuItem.Click += touchTipMenuItem_Click;
      // 
      // otherTouchTipMenuItem
      // 
      otherTouchTipMenuItem.Name = "otherTouchTipMenuItem";
      otherTouchTipMenuItem.Size = new System.Drawing.Size(367, 38);
      otherTouchTipMenuItem.Text = "Show TouchTip";
      otherTouchTipMenuItem.Visible = false;
      otherTouchTipMenuItem.Click += touchTipMenuItem_Click;
      // 
      // buttonSizeToolStripMenuItem
      // 
      buttonSizeToolStripMenuItem.Name = "buttonSizeToolStripMenuItem";
      buttonSizeToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      buttonSizeToolStripMenuItem.Text = "Size && Location...";
      buttonSizeToolStripMenuItem.Click += buttonSizeToolStripMenuItem_Click;
      // 
      // delayTouchToolStripMenuItem
      // 
      delayTouchToolStripMenuItem.Name = "delayTouchToolStripMenuItem";
      delayTouchToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      delayTouchToolStripMenuItem.Text = "Delay Touch";
      delayTouchToolStripMenuItem.Click += delayTouchToolStripMenuItem_Click;
      // 
      // autoExecExitToolStripMenuItem1
      // 
      autoExecExitToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { autoExecToolStripMenuItem, autoAppearToolStripMenuItem, autoResumeToolStripMenuItem, autoExitToolStripMenuItem });
      ((System.Windows.Forms.ToolStripDropDownMenu)autoExecExitToolStripMenuItem1.DropDown).ShowCheckMargin = true;
      ((System.Windows.Forms.ToolStripDropDownMenu)autoExecExitToolStripMenuItem1.DropDown).ShowImageMargin = false;
      autoExecExitToolStripMenuItem1.Name = "autoExecExitToolStripMenuItem1";
      autoExecExitToolStripMenuItem1.Size = new System.Drawing.Size(367, 38);
      autoExecExitToolStripMenuItem1.Text = "Auto Exec";
      // 
      // autoExecToolStripMenuItem
      // 
      autoExecToolStripMenuItem.Name = "autoExecToolStripMenuItem";
      autoExecToolStripMenuItem.Size = new System.Drawing.Size(270, 44);
      autoExecToolStripMenuItem.Text = "On Load";
      autoExecToolStripMenuItem.Click += autoExecToolStripMenuItem_Click;
      // 
      // autoAppearToolStripMenuItem
      // 
      autoAppearToolStripMenuItem.Name = "autoAppearToolStripMenuItem";
      autoAppearToolStripMenuItem.Size = new System.Drawing.Size(270, 44);
      autoAppearToolStripMenuItem.Text = "On Appear";
      autoAppearToolStripMenuItem.Click += autoAppearToolStripMenuItem_Click;
      // 
      // autoResumeToolStripMenuItem
      // 
      autoResumeToolStripMenuItem.Name = "autoResumeToolStripMenuItem";
      autoResumeToolStripMenuItem.Size = new System.Drawing.Size(270, 44);
      autoResumeToolStripMenuItem.Text = "On Resume";
      autoResumeToolStripMenuItem.Click += autoResumeToolStripMenuItem_Click;
      // 
      // autoExitToolStripMenuItem
      // 
      autoExitToolStripMenuItem.Name = "autoExitToolStripMenuItem";
      autoExitToolStripMenuItem.Size = new System.Drawing.Size(270, 44);
      autoExitToolStripMenuItem.Text = "On Exit";
      autoExitToolStripMenuItem.Click += autoExitToolStripMenuItem_Click;
      // 
      // touchMoveMenuItem
      // 
      touchMoveMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { moveVerticalMenuItem, moveHorizontalMenuItem, moveAllMenuItem, constrainedMoveMenuItem, pinnedMoveMenuItem, disableFlicksMenuItem });
      ((System.Windows.Forms.ToolStripDropDownMenu)touchMoveMenuItem.DropDown).ShowCheckMargin = true;
      ((System.Windows.Forms.ToolStripDropDownMenu)touchMoveMenuItem.DropDown).ShowImageMargin = false;
      touchMoveMenuItem.Name = "touchMoveMenuItem";
      touchMoveMenuItem.Size = new System.Drawing.Size(367, 38);
      touchMoveMenuItem.Text = "TouchMotion";
      // 
      // moveVerticalMenuItem
      // 
      moveVerticalMenuItem.Name = "moveVerticalMenuItem";
      moveVerticalMenuItem.Size = new System.Drawing.Size(285, 44);
      moveVerticalMenuItem.Text = "Vertical";
      moveVerticalMenuItem.Click += moveVerticalMenuItem_Click;
      // 
      // moveHorizontalMenuItem
      // 
      moveHorizontalMenuItem.Name = "moveHorizontalMenuItem";
      moveHorizontalMenuItem.Size = new System.Drawing.Size(285, 44);
      moveHorizontalMenuItem.Text = "Horizontal";
      moveHorizontalMenuItem.Click += moveHorizontalMenuItem_Click;
      // 
      // moveAllMenuItem
      // 
      moveAllMenuItem.Name = "moveAllMenuItem";
      moveAllMenuItem.Size = new System.Drawing.Size(285, 44);
      moveAllMenuItem.Text = "All directions";
      moveAllMenuItem.Click += moveAllMenuItem_Click;
      // 
      // constrainedMoveMenuItem
      // 
      constrainedMoveMenuItem.Name = "constrainedMoveMenuItem";
      constrainedMoveMenuItem.Size = new System.Drawing.Size(285, 44);
      constrainedMoveMenuItem.Text = "Constrained";
      constrainedMoveMenuItem.Click += constrainedMoveMenuItem_Click;
      // 
      // pinnedMoveMenuItem
      // 
      pinnedMoveMenuItem.Name = "pinnedMoveMenuItem";
      pinnedMoveMenuItem.Size = new System.Drawing.Size(285, 44);
      pinnedMoveMenuItem.Text = "Pinned";
      pinnedMoveMenuItem.Click += pinnedMoveMenuItem_Click;
      // 
      // disableFlicksMenuItem
      // 
      disableFlicksMenuItem.Name = "disableFlicksMenuItem";
      disableFlicksMenuItem.Size = new System.Drawing.Size(285, 44);
      disableFlicksMenuItem.Text = "Disable flicks";
      disableFlicksMenuItem.Click += disableFlicksMenuItem_Click;
      // 
      // layoutMenuItem1
      // 
      layoutMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { bringToFrontMenuItem1, sendToBackMenuItem1, rotateToolStripMenuItem1, toolStripSeparator2, centerHorzMenuItem1, centerVertMenuItem1 });
      ((System.Windows.Forms.ToolStripDropDownMenu)layoutMenuItem1.DropDown).ShowCheckMargin = false;
      ((System.Windows.Forms.ToolStripDropDownMenu)layoutMenuItem1.DropDown).ShowImageMargin = false;
      layoutMenuItem1.Name = "layoutMenuItem1";
      layoutMenuItem1.Size = new System.Drawing.Size(367, 38);
      layoutMenuItem1.Text = "Layout";
      // 
      // bringToFrontMenuItem1
      // 
      bringToFrontMenuItem1.Name = "bringToFrontMenuItem1";
      bringToFrontMenuItem1.Size = new System.Drawing.Size(353, 44);
      bringToFrontMenuItem1.Text = "Bring To Front";
      bringToFrontMenuItem1.Click += bringToFrontMenuItem1_Click;
      // 
      // sendToBackMenuItem1
      // 
      sendToBackMenuItem1.Name = "sendToBackMenuItem1";
      sendToBackMenuItem1.Size = new System.Drawing.Size(353, 44);
      sendToBackMenuItem1.Text = "Send To Back";
      sendToBackMenuItem1.Click += sendToBackMenuItem1_Click;
      // 
      // rotateToolStripMenuItem1
      // 
      rotateToolStripMenuItem1.Name = "rotateToolStripMenuItem1";
      rotateToolStripMenuItem1.Size = new System.Drawing.Size(353, 44);
      rotateToolStripMenuItem1.Text = "Rotate";
      rotateToolStripMenuItem1.Visible = false;
      rotateToolStripMenuItem1.Click += rotateToolStripMenuItem1_Click;
      // 
      // toolStripSeparator2
      // 
      toolStripSeparator2.Name = "toolStripSeparator2";
      toolStripSeparator2.Size = new System.Drawing.Size(350, 6);
      // 
      // centerHorzMenuItem1
      // 
      centerHorzMenuItem1.Name = "centerHorzMenuItem1";
      centerHorzMenuItem1.Size = new System.Drawing.Size(353, 44);
      centerHorzMenuItem1.Text = "Center Horizontally";
      centerHorzMenuItem1.Click += centerHorzMenuItem1_Click;
      // 
      // centerVertMenuItem1
      // 
      centerVertMenuItem1.Name = "centerVertMenuItem1";
      centerVertMenuItem1.Size = new System.Drawing.Size(353, 44);
      centerVertMenuItem1.Text = "Center Vertically";
      centerVertMenuItem1.Click += centerVertMenuItem1_Click;
      // 
      // alignToolStripMenuItem
      // 
      alignToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { alignTopsToolStripMenuItem, alignBottomsToolStripMenuItem, alignLeftsToolStripMenuItem, alignRightsToolStripMenuItem });
      ((System.Windows.Forms.ToolStripDropDownMenu)alignToolStripMenuItem.DropDown).ShowCheckMargin = false;
      ((System.Windows.Forms.ToolStripDropDownMenu)alignToolStripMenuItem.DropDown).ShowImageMargin = false;
      alignToolStripMenuItem.Name = "alignToolStripMenuItem";
      alignToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      alignToolStripMenuItem.Text = "Align";
      alignToolStripMenuItem.Visible = false;
      // 
      // alignTopsToolStripMenuItem
      // 
      alignTopsToolStripMenuItem.Name = "alignTopsToolStripMenuItem";
      alignTopsToolStripMenuItem.Size = new System.Drawing.Size(236, 44);
      alignTopsToolStripMenuItem.Text = "Tops";
      alignTopsToolStripMenuItem.Click += alignTopsToolStripMenuItem_Click;
      // 
      // alignBottomsToolStripMenuItem
      // 
      alignBottomsToolStripMenuItem.Name = "alignBottomsToolStripMenuItem";
      alignBottomsToolStripMenuItem.Size = new System.Drawing.Size(236, 44);
      alignBottomsToolStripMenuItem.Text = "Bottoms";
      alignBottomsToolStripMenuItem.Click += alignBottomsToolStripMenuItem_Click;
      // 
      // alignLeftsToolStripMenuItem
      // 
      alignLeftsToolStripMenuItem.Name = "alignLeftsToolStripMenuItem";
      alignLeftsToolStripMenuItem.Size = new System.Drawing.Size(236, 44);
      alignLeftsToolStripMenuItem.Text = "Lefts";
      alignLeftsToolStripMenuItem.Click += alignLeftsToolStripMenuItem_Click;
      // 
      // alignRightsToolStripMenuItem
      // 
      alignRightsToolStripMenuItem.Name = "alignRightsToolStripMenuItem";
      alignRightsToolStripMenuItem.Size = new System.Drawing.Size(236, 44);
      alignRightsToolStripMenuItem.Text = "Rights";
      alignRightsToolStripMenuItem.Click += alignRightsToolStripMenuItem_Click;
      // 
      // shortcutsToolStripMenuItem
      // 
      shortcutsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { enableShortcutsToolStripMenuItem, shortcutsToolStripSeparator1, confirmShortcutsToolStripMenuItem, alertShortcutsToolStripMenuItem });
      ((System.Windows.Forms.ToolStripDropDownMenu)shortcutsToolStripMenuItem.DropDown).ShowCheckMargin = true;
      ((System.Windows.Forms.ToolStripDropDownMenu)shortcutsToolStripMenuItem.DropDown).ShowImageMargin = false;
      shortcutsToolStripMenuItem.Name = "shortcutsToolStripMenuItem";
      shortcutsToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      shortcutsToolStripMenuItem.Text = "Shortcuts";
      // 
      // enableShortcutsToolStripMenuItem
      // 
      enableShortcutsToolStripMenuItem.CheckOnClick = true;
      enableShortcutsToolStripMenuItem.Name = "enableShortcutsToolStripMenuItem";
      enableShortcutsToolStripMenuItem.Size = new System.Drawing.Size(384, 44);
      enableShortcutsToolStripMenuItem.Text = "Enable";
      enableShortcutsToolStripMenuItem.CheckedChanged += EnableShortcutsToolStripMenuItem_CheckedChanged;
      // 
      // shortcutsToolStripSeparator1
      // 
      shortcutsToolStripSeparator1.Name = "shortcutsToolStripSeparator1";
      shortcutsToolStripSeparator1.Size = new System.Drawing.Size(381, 6);
      // 
      // confirmShortcutsToolStripMenuItem
      // 
      confirmShortcutsToolStripMenuItem.CheckOnClick = true;
      confirmShortcutsToolStripMenuItem.Enabled = false;
      confirmShortcutsToolStripMenuItem.Name = "confirmShortcutsToolStripMenuItem";
      confirmShortcutsToolStripMenuItem.Size = new System.Drawing.Size(384, 44);
      confirmShortcutsToolStripMenuItem.Text = "Confirmation required";
      confirmShortcutsToolStripMenuItem.CheckedChanged += ConfirmShortcutsToolStripMenuItem_CheckedChanged;
      // 
      // alertShortcutsToolStripMenuItem
      // 
      alertShortcutsToolStripMenuItem.CheckOnClick = true;
      alertShortcutsToolStripMenuItem.Enabled = false;
      alertShortcutsToolStripMenuItem.Name = "alertShortcutsToolStripMenuItem";
      alertShortcutsToolStripMenuItem.Size = new System.Drawing.Size(384, 44);
      alertShortcutsToolStripMenuItem.Text = "Alert when successful";
      alertShortcutsToolStripMenuItem.CheckedChanged += AlertShortcutsToolStripMenuItem_CheckedChanged;
      // 
      // stationaryMenuItem
      // 
      stationaryMenuItem.Name = "stationaryMenuItem";
      stationaryMenuItem.Size = new System.Drawing.Size(367, 38);
      stationaryMenuItem.Text = "Stationary";
      stationaryMenuItem.Click += stationaryMenuItem_Click;
      // 
      // buttonPropertiesMenuItem
      // 
      buttonPropertiesMenuItem.Name = "buttonPropertiesMenuItem";
      buttonPropertiesMenuItem.Size = new System.Drawing.Size(367, 38);
      buttonPropertiesMenuItem.Text = "Properties...";
      buttonPropertiesMenuItem.Click += buttonPropertiesMenuItem_Click;
      // 
      // testToolStripMenuItem
      // 
      testToolStripMenuItem.Name = "testToolStripMenuItem";
      testToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      testToolStripMenuItem.Text = "Test Button";
      testToolStripMenuItem.Click += testToolStripMenuItem_Click;
      // 
      // copyButtonToolStripMenuItem
      // 
      copyButtonToolStripMenuItem.Name = "copyButtonToolStripMenuItem";
      copyButtonToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      copyButtonToolStripMenuItem.Text = "Copy";
      copyButtonToolStripMenuItem.Click += copyButtonToolStripMenuItem_Click;
      // 
      // deleteToolStripMenuItem
      // 
      deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
      deleteToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      deleteToolStripMenuItem.Text = "Delete &Button";
      deleteToolStripMenuItem.Click += deleteToolStripMenuItem_Click;
      // 
      // undoButtonChangeToolStripMenuItem
      // 
      undoButtonChangeToolStripMenuItem.Name = "undoButtonChangeToolStripMenuItem";
      undoButtonChangeToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      undoButtonChangeToolStripMenuItem.Text = "Undo";
      undoButtonChangeToolStripMenuItem.Visible = false;
      undoButtonChangeToolStripMenuItem.Click += undoButtonChangeToolStripMenuItem_Click;
      // 
      // selectAllMenuItem
      // 
      selectAllMenuItem.Name = "selectAllMenuItem";
      selectAllMenuItem.Size = new System.Drawing.Size(367, 38);
      selectAllMenuItem.Text = "Select All";
      selectAllMenuItem.Click += selectAllMenuItem_Click;
      // 
      // propagateMenuItem
      // 
      propagateMenuItem.Name = "propagateMenuItem";
      propagateMenuItem.Size = new System.Drawing.Size(367, 38);
      propagateMenuItem.Text = "Propagate";
      propagateMenuItem.Visible = false;
      propagateMenuItem.Click += propagateMenuItem_Click;
      // 
      // hideInDesignerMenuItem
      // 
      hideInDesignerMenuItem.Name = "hideInDesignerMenuItem";
      hideInDesignerMenuItem.Size = new System.Drawing.Size(367, 38);
      hideInDesignerMenuItem.Text = "Hide In Designer";
      hideInDesignerMenuItem.Visible = false;
      hideInDesignerMenuItem.Click += hideInDesignerMenuItem_Click;
      // 
      // linkTemplateToolStripMenuItem
      // 
      linkTemplateToolStripMenuItem.Name = "linkTemplateToolStripMenuItem";
      linkTemplateToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      linkTemplateToolStripMenuItem.Text = "Linked To Template";
      linkTemplateToolStripMenuItem.Click += linkTemplateToolStripMenuItem_Click;
      // 
      // saveGroupToolStripMenuItem
      // 
      saveGroupToolStripMenuItem.Name = "saveGroupToolStripMenuItem";
      saveGroupToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      saveGroupToolStripMenuItem.Text = "Save Group Template...";
      saveGroupToolStripMenuItem.Visible = false;
      saveGroupToolStripMenuItem.Click += saveGroupToolStripMenuItem_Click;
      // 
      // watchIndexToolStripMenuItem
      // 
      watchIndexToolStripMenuItem.Name = "watchIndexToolStripMenuItem";
      watchIndexToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      watchIndexToolStripMenuItem.Text = "WatchIndex...";
      watchIndexToolStripMenuItem.Visible = false;
      watchIndexToolStripMenuItem.Click += WatchIndexToolStripMenuItem_Click;
      // 
      // watchButtonBackgroundToolStripMenuItem
      // 
      watchButtonBackgroundToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { watchDefaultBackgroundItem, watchLightBackgroundItem, watchDarkBackgroundItem, watchBlueBackgroundItem, watchTransparentBackgroundItem });
      watchButtonBackgroundToolStripMenuItem.Name = "watchButtonBackgroundToolStripMenuItem";
      watchButtonBackgroundToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      watchButtonBackgroundToolStripMenuItem.Text = "Watch Button Background";
      watchButtonBackgroundToolStripMenuItem.Visible = false;
      // 
      // watchDefaultBackgroundItem
      // 
      watchDefaultBackgroundItem.Name = "watchDefaultBackgroundItem";
      watchDefaultBackgroundItem.Size = new System.Drawing.Size(271, 44);
      watchDefaultBackgroundItem.Text = "Default";
      watchDefaultBackgroundItem.Click += watchDefaultBackgroundItem_Click;
      // 
      // watchLightBackgroundItem
      // 
      watchLightBackgroundItem.Name = "watchLightBackgroundItem";
      watchLightBackgroundItem.Size = new System.Drawing.Size(271, 44);
      watchLightBackgroundItem.Text = "Light";
      watchLightBackgroundItem.Click += watchLightBackgroundItem_Click;
      // 
      // watchDarkBackgroundItem
      // 
      watchDarkBackgroundItem.Name = "watchDarkBackgroundItem";
      watchDarkBackgroundItem.Size = new System.Drawing.Size(271, 44);
      watchDarkBackgroundItem.Text = "Dark";
      watchDarkBackgroundItem.Click += watchDarkBackgroundItem_Click;
      // 
      // watchBlueBackgroundItem
      // 
      watchBlueBackgroundItem.Name = "watchBlueBackgroundItem";
      watchBlueBackgroundItem.Size = new System.Drawing.Size(271, 44);
      watchBlueBackgroundItem.Text = "Blue";
      watchBlueBackgroundItem.Click += watchBlueBackgroundItem_Click;
      // 
      // watchTransparentBackgroundItem
      // 
      watchTransparentBackgroundItem.Name = "watchTransparentBackgroundItem";
      watchTransparentBackgroundItem.Size = new System.Drawing.Size(271, 44);
      watchTransparentBackgroundItem.Text = "Transparent";
      watchTransparentBackgroundItem.Click += watchTransparentBackgroundItem_Click;
      // 
      // watchHTTPDirectToolStripMenuItem
      // 
      watchHTTPDirectToolStripMenuItem.Name = "watchHTTPDirectToolStripMenuItem";
      watchHTTPDirectToolStripMenuItem.Size = new System.Drawing.Size(367, 38);
      watchHTTPDirectToolStripMenuItem.Text = "Watch HTTP Direct";
      watchHTTPDirectToolStripMenuItem.Visible = false;
      watchHTTPDirectToolStripMenuItem.Click += WatchHTTPDirectToolStripMenuItem_Click;
      // 
      // setButtonToolStripMenuItem
      // 
      setButtonToolStripMenuItem.Name = "setButtonToolStripMenuItem";
      setButtonToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
      // 
      // lblButtonInfo
      // 
      lblButtonInfo.AutoEllipsis = true;
      lblButtonInfo.AutoSize = true;
      lblButtonInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      lblButtonInfo.Location = new System.Drawing.Point(250, 464);
      lblButtonInfo.Name = "lblButtonInfo";
      lblButtonInfo.Size = new System.Drawing.Size(133, 27);
      lblButtonInfo.TabIndex = 19;
      lblButtonInfo.Text = "lblButtonInfo";
      lblButtonInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      lblButtonInfo.Visible = false;
      // 
      // groupBox1
      // 
      groupBox1.Controls.Add(label53);
      groupBox1.Controls.Add(pictureBox3);
      groupBox1.Controls.Add(label51);
      groupBox1.Controls.Add(pictureBox1);
      groupBox1.Controls.Add(label52);
      groupBox1.Controls.Add(pictureBox2);
      groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      groupBox1.Location = new System.Drawing.Point(-2, 414);
      groupBox1.Name = "groupBox1";
      groupBox1.Size = new System.Drawing.Size(1200, 64);
      groupBox1.TabIndex = 24;
      groupBox1.TabStop = false;
      groupBox1.Visible = false;
      // 
      // label53
      // 
      label53.BackColor = System.Drawing.Color.Transparent;
      label53.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      label53.ForeColor = System.Drawing.Color.White;
      label53.Location = new System.Drawing.Point(152, 26);
      label53.Name = "label53";
      label53.Size = new System.Drawing.Size(215, 15);
      label53.TabIndex = 21;
      label53.Text = "iPhone (320)";
      label53.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      label53.Visible = false;
      // 
      // pictureBox3
      // 
      pictureBox3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      pictureBox3.BackColor = System.Drawing.Color.Transparent;
      pictureBox3.Image = (System.Drawing.Image)touchcontrolresources.bluearrowright;
      pictureBox3.Location = new System.Drawing.Point(300, 30);
      pictureBox3.Name = "pictureBox3";
      pictureBox3.Size = new System.Drawing.Size(12, 15);
      pictureBox3.TabIndex = 22;
      pictureBox3.TabStop = false;
      pictureBox3.Visible = false;
      // 
      // label51
      // 
      label51.BackColor = System.Drawing.Color.Transparent;
      label51.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      label51.ForeColor = System.Drawing.Color.White;
      label51.Location = new System.Drawing.Point(30, 8);
      label51.Name = "label51";
      label51.Size = new System.Drawing.Size(220, 15);
      label51.TabIndex = 21;
      label51.Text = "Standard iPhone (420)";
      label51.Visible = false;
      // 
      // pictureBox1
      // 
      pictureBox1.BackColor = System.Drawing.Color.Transparent;
      pictureBox1.Image = (System.Drawing.Image)touchcontrolresources.bluearrowup;
      pictureBox1.Location = new System.Drawing.Point(15, 8);
      pictureBox1.Name = "pictureBox1";
      pictureBox1.Size = new System.Drawing.Size(16, 15);
      pictureBox1.TabIndex = 22;
      pictureBox1.TabStop = false;
      pictureBox1.Visible = false;
      // 
      // label52
      // 
      label52.BackColor = System.Drawing.Color.Transparent;
      label52.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      label52.ForeColor = System.Drawing.Color.White;
      label52.Location = new System.Drawing.Point(30, 40);
      label52.Name = "label52";
      label52.Size = new System.Drawing.Size(220, 17);
      label52.TabIndex = 21;
      label52.Text = "Full-screen iPhone (480)";
      label52.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      label52.Visible = false;
      // 
      // pictureBox2
      // 
      pictureBox2.BackColor = System.Drawing.Color.Transparent;
      pictureBox2.Image = (System.Drawing.Image)touchcontrolresources.bluearrowdown;
      pictureBox2.Location = new System.Drawing.Point(15, 45);
      pictureBox2.Name = "pictureBox2";
      pictureBox2.Size = new System.Drawing.Size(16, 17);
      pictureBox2.TabIndex = 22;
      pictureBox2.TabStop = false;
      pictureBox2.Visible = false;
      // 
      // DeviceLayout
      // 
      BackColor = System.Drawing.SystemColors.ControlLight;
      Controls.Add(lblButtonInfo);
      Controls.Add(pnlSpacer);
      Controls.Add(groupBox1);
      Cursor = System.Windows.Forms.Cursors.Default;
      Size = new System.Drawing.Size(322, 420);
      Text = "Device Layout";
      buttonContextMenu.ResumeLayout(false);
      groupBox1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)pictureBox3).EndInit();
      ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
      ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
