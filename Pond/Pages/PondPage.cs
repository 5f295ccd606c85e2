/*
 * Provides an editor page for pond records: a left column lists every stored pond plus an add
 * tile, and the right side edits the selected one. loadData fills the list from PondData and picks
 * a pond, and dataToView copies that pond, its switch valves and its collectors into the controls.
 * mData, mId and mCollectors are shared by all handlers: mData is the pond being edited, mId
 * remembers which pond to reselect after each reload, and mCollectors holds the collectors shown.
 * Saving or deleting writes through PondData and CollectorData, calls StatusManager.UploadPond,
 * then reloads the list.
 */
using DmUI;
using DmUI.Controls;
using Pond.Controls;
using Pond.Widgets;
using PondCore;
using PondDb;
using PondDb.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pond.Pages
{
    public class PondPage : UserControl
    {
        /// <summary>
        /// Each time the window handle is created, this property ORs one extended-style bit into
        /// the base creation parameters.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x2000000;
                return cp;
            }
        }

        /// <summary>
        /// An Id of 0 marks a pond that has not been stored yet; dataToView and the save, delete
        /// and collector handlers all branch on that.
        /// </summary>
        private PondModel mData;
        private List<ComModel> mColComs;
        private List<ComModel> mTankComs;
        private List<PondModel> mList;
        /// <summary>
        /// For an unsaved pond this list lives only in memory, and vSave_Click writes its entries
        /// once the pond has an id.
        /// </summary>
        private List<CollectorModel> mCollectors;
        /// <summary>
        /// Keeps the selection across loadData calls: the pond whose Id equals mId is checked again
        /// after the list is rebuilt.
        /// </summary>
        private int mId;

        private IContainer components = null;
        private Panel vLeft;
        private FlowLayoutPanel vList;
        private PictureBox vAdd;
        private Panel panel1;
        private Panel panel2;
        private Label vTitle;
        private Panel panel3;
        private FlowLayoutPanel vBase;
        private Panel panel4;
        private Label label2;
        private Label vNo;
        private FlowLayoutPanel vCollector;
        private Panel panel5;
        private Label label5;
        private ComboBox vCom;
        private PictureBox vAddCollector;
        private Button vSave;
        private Panel panel6;
        private Label vAddr;
        private Label label6;
        private Button vDelete;
        private Panel panel7;
        private ComboBox vSwitch;
        private Label label1;
        private FlowLayoutPanel vSwitchList;

        public PondPage()
        {
            InitializeComponent();
            initView();
        }

        /// <summary>
        /// Both combo lists have to be filled before loadData, because dataToView sets
        /// vSwitch.SelectedIndex and that index must already exist.
        /// </summary>
        private void initView()
        {
            mColComs = ComData.GetList(ComData.KIND_COL);
            mTankComs = ComData.GetList(ComData.KIND_SWITCH);
            // The blank first entry means no switch, so switch i of mTankComs sits at combo index
            // i + 1.
            vSwitch.Items.Add("");
            foreach (var a in mTankComs)
            {
                vSwitch.Items.Add(a.No);
            }
            loadData();
        }

        /// <summary>
        /// vAdd is skipped because it is not a CheckItem; passing vAdd unchecks every pond tile.
        /// </summary>
        private void changeItem(Control ctl)
        {
            foreach (var c in vList.Controls)
            {
                if (c != vAdd && c == ctl)
                {
                    (c as CheckItem).IsChecked = true;
                }
                else if (c != vAdd && c != ctl)
                {
                    (c as CheckItem).IsChecked = false;
                }
            }
        }

        private void dataToView()
        {
            if (mData.Id == 0)
            {
                vTitle.Text = "新建";
                vDelete.Visible = false;
            }
            else
            {
                vTitle.Text = "编辑";
                vDelete.Visible = true;
            }
            vNo.Text = mData.No.ToString();
            // The default index 0 selects the blank entry; for example, if SwitchId matches
            // mTankComs[2], index becomes 3.
            int index = 0;
            for (int i = 0; i < mTankComs.Count; i++)
            {
                if (mTankComs[i].Id == mData.SwitchId)
                {
                    index = i + 1;
                    break;
                }
            }
            vSwitch.SelectedIndex = index;

            vSwitchList.Controls.Clear();
            foreach (var a in mData.SwitchList)
            {
                var item = new SwitchUpdate();
                item.Num = a.Num;
                item.Title = "编号" + a.Num;
                item.Tip = a.Tip;
                vSwitchList.Controls.Add(item);
            }

            // A new pond gets an empty in-memory list, and a stored pond reads its collectors from
            // the database by its Id.
            if (mData.Id == 0)
            {
                mCollectors = new List<CollectorModel>();
            }
            else
            {
                mCollectors = CollectorData.GetList(mData.Id);
            }
            freshCollectors();
        }

        /// <summary>
        /// Clears and rebuilds the collector tiles; vAddCollector is added again first so it stays
        /// the leading tile.
        /// </summary>
        private void freshCollectors()
        {
            vCollector.Controls.Clear();
            vCollector.Controls.Add(vAddCollector);
            foreach (var a in mCollectors)
            {
                var item = new InstruItem();
                item.SetData(a, mColComs);
                item.DataUpdated += () =>
                {
                    freshCollectors();
                };
                item.DataDeleted += () =>
                {
                    // A stored pond reloads its collectors from the database, while an unsaved
                    // pond removes the entry from the in-memory list.
                    if (mData.Id > 0)
                    {
                        mCollectors = CollectorData.GetList(mData.Id);
                    }
                    else
                    {
                        mCollectors.Remove(a);
                    }
                    freshCollectors();
                };
                vCollector.Controls.Add(item);
            }
        }

        private void loadData()
        {
            vList.Controls.Clear();
            vList.Controls.Add(this.vAdd);
            mList = PondData.GetList();
            CheckItem selected = null;
            for (int i = 0; i < mList.Count; i++)
            {
                var item = new CheckItem();
                // The handler reads mList[item.Index] when it fires, so each tile maps to the list
                // position it was built from.
                item.Index = i;
                item.Checked += (s, e) =>
                {
                    mData = mList[item.Index];
                    mId = mData.Id;
                    changeItem(item);
                    dataToView();
                };
                item.Title = mList[i].No.ToString();
                if (mList[i].Id == mId)
                {
                    mData = mList[i];
                    selected = item;
                }
                vList.Controls.Add(item);
            }

            if (mList.Count == 0)
            {
                changeItem(vAdd);
                mData = new PondModel();
            }
            else
            {
                // When mId matches no pond (first load, or after a delete), the first pond is
                // chosen; Controls[1] is its tile because Controls[0] is vAdd.
                if (selected == null)
                {
                    mData = mList[0];
                    mId = mList[0].Id;
                    selected = vList.Controls[1] as CheckItem;
                }
                changeItem(selected);
            }
            dataToView();
        }

        /// <summary>
        /// Shows a NumKey dialog modally with the given place, min and max; Ok writes the value
        /// into the control's text and closes the dialog, which is disposed once ShowDialog
        /// returns.
        /// </summary>
        private void setKeyboard(Control control, int place, double min, double max)
        {
            var key = new NumKey();
            key.SetNum(0);
            key.SetPlace(place);
            key.SetMin(min);
            key.SetMax(max);
            key.SetControl(control);
            key.Ok += (s, n) =>
            {
                control.Text = n.ToString();
                key.Close();
            };
            key.ShowDialog();
            key.Dispose();
        }

        private void vAdd_Click(object sender, EventArgs e)
        {
            changeItem(vAdd);
            mData = new PondModel();
            dataToView();
        }

        private void vNo_Click(object sender, EventArgs e)
        {
            setKeyboard(vNo, 0, 1, 999);
        }

        private void vSave_Click(object sender, EventArgs e)
        {
            // vNo only receives values from the keypad, limited to 1 to 999, or the pond's stored
            // number.
            int no = int.Parse(vNo.Text);
            if (no == 0)
            {
                Toast.Show("请选择编号");
                return;
            }
            // The check passes the current Id along with the number, so it can tell whether the
            // number belongs to this pond.
            if (PondData.IsNoExist(mData.Id, no))
            {
                Toast.Show("编号已存在");
                return;
            }
            mData.No = no;
            // This reverses the +1 offset: combo index 0 gives 0, and index 2 gives
            // mTankComs[1].Id.
            mData.SwitchId = vSwitch.SelectedIndex > 0 ? mTankComs[vSwitch.SelectedIndex - 1].Id : 0;
            var list =new List<SwitchValve>();
            // The valve list is rebuilt from the SwitchUpdate widgets in their display order,
            // which carries each valve's edited Tip back into the model.
            foreach (var a in vSwitchList.Controls)
            {
                var item = a as SwitchUpdate;
                list.Add(new SwitchValve
                {
                    Num = item.Num,
                    Tip = item.Tip
                });
            }
            mData.SwitchList = list;
            if (mData.Id > 0)
            {
                PondData.ToEdit(mData);
            }
            else
            {
                // The collectors can be stored only after the insert returns the new pond id;
                // setting mId also makes loadData reselect the new pond.
                mId = PondData.ToAdd(mData);
                foreach (var item in mCollectors)
                {
                    item.PondId = mId;
                    CollectorData.ToAdd(item);
                }
            }
            Toast.Show("保存成功");
            StatusManager.UploadPond();
            loadData();
        }

        private void vAddr_Click(object sender, EventArgs e)
        {
            setKeyboard(vAddr, 0, 1, 9999);
        }

        /// <summary>
        /// A new collector gets PondId from the current pond, which is 0 for an unsaved pond, plus
        /// defaults of NoticeStatus 1 and NoticeGap 10.
        /// </summary>
        private void vAddCollector_Click(object sender, EventArgs e)
        {
            var win = new CollectorSave();
            CollectorModel data = new CollectorModel();
            data.PondId = mData.Id;
            data.NoticeStatus = 1;
            data.NoticeGap = 10;
            win.SetData(data);
            win.Saved += () =>
            {
                // For an unsaved pond the collector stays in memory until the pond is saved; for a
                // stored pond the list is read again from the database.
                if (mData.Id == 0)
                {
                    mCollectors.Add(data);
                } 
                else
                {
                    mCollectors = CollectorData.GetList(mData.Id);
                }
                freshCollectors();
            };
            win.ShowDialog();
            win.Dispose();
        }

        private void vDelete_Click(object sender, EventArgs e)
        {
            // Deletion is refused before any confirmation dialog when PondData reports linked
            // devices.
            if (!PondData.CanDel(mData.Id))
            {
                Toast.Show("有关联的器件，无法删除");
                return;
            }
            var choose = new Choose();
            choose.SetMessage("确定删除？");
            choose.OK += () =>
            {
                try
                {
                    PondData.ToDelete(mData.Id);
                    StatusManager.UploadPond();
                    loadData();
                    // Close runs only after the delete succeeds, so a failure shows the toast and
                    // leaves the dialog open; loadData then falls back to the first pond because
                    // mId no longer matches.
                    choose.Close();
                }
                catch (Exception)
                {
                    Toast.Show("删除失败");
                }
            };
            choose.ShowDialog();
            choose.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With DockStyle.Top, the last control added docks highest, so panel3 shows vBase at y 0,
        /// then vCollector at 132, then vSwitchList at 338; panel5 and panel6 start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.vLeft = new Panel();
            this.vList = new FlowLayoutPanel();
            this.vAdd = new PictureBox();
            this.panel1 = new Panel();
            this.panel3 = new Panel();
            this.vSwitchList = new FlowLayoutPanel();
            this.vCollector = new FlowLayoutPanel();
            this.vAddCollector = new PictureBox();
            this.vBase = new FlowLayoutPanel();
            this.panel4 = new Panel();
            this.vNo = new Label();
            this.label2 = new Label();
            this.panel5 = new Panel();
            this.vCom = new ComboBox();
            this.label5 = new Label();
            this.panel6 = new Panel();
            this.vAddr = new Label();
            this.label6 = new Label();
            this.panel7 = new Panel();
            this.vSwitch = new ComboBox();
            this.label1 = new Label();
            this.panel2 = new Panel();
            this.vDelete = new Button();
            this.vSave = new Button();
            this.vTitle = new Label();
            this.vLeft.SuspendLayout();
            this.vList.SuspendLayout();
            ((ISupportInitialize)(this.vAdd)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.vCollector.SuspendLayout();
            ((ISupportInitialize)(this.vAddCollector)).BeginInit();
            this.vBase.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // vLeft
            // 
            this.vLeft.AutoScroll = true;
            this.vLeft.Controls.Add(this.vList);
            this.vLeft.Dock = DockStyle.Left;
            this.vLeft.Location = new Point(0, 0);
            this.vLeft.Name = "vLeft";
            this.vLeft.Size = new Size(200, 800);
            this.vLeft.TabIndex = 0;
            // 
            // vList
            // 
            this.vList.AutoSize = true;
            this.vList.Controls.Add(this.vAdd);
            this.vList.Dock = DockStyle.Top;
            this.vList.Location = new Point(0, 0);
            this.vList.Name = "vList";
            this.vList.Size = new Size(200, 56);
            this.vList.TabIndex = 0;
            // 
            // vAdd
            // 
            this.vAdd.BackgroundImage = global::Pond.Properties.Resources.pondadd;
            this.vAdd.BackgroundImageLayout = ImageLayout.Stretch;
            this.vAdd.Location = new Point(3, 3);
            this.vAdd.Name = "vAdd";
            this.vAdd.Size = new Size(160, 50);
            this.vAdd.TabIndex = 3;
            this.vAdd.TabStop = false;
            this.vAdd.Click += new EventHandler(this.vAdd_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(200, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(600, 800);
            this.panel1.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.vSwitchList);
            this.panel3.Controls.Add(this.vCollector);
            this.panel3.Controls.Add(this.vBase);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(600, 750);
            this.panel3.TabIndex = 1;
            // 
            // vSwitchList
            // 
            this.vSwitchList.AutoSize = true;
            this.vSwitchList.Dock = DockStyle.Top;
            this.vSwitchList.Location = new Point(0, 338);
            this.vSwitchList.Name = "vSwitchList";
            this.vSwitchList.Size = new Size(600, 0);
            this.vSwitchList.TabIndex = 2;
            // 
            // vCollector
            // 
            this.vCollector.AutoSize = true;
            this.vCollector.Controls.Add(this.vAddCollector);
            this.vCollector.Dock = DockStyle.Top;
            this.vCollector.Location = new Point(0, 132);
            this.vCollector.Name = "vCollector";
            this.vCollector.Size = new Size(600, 206);
            this.vCollector.TabIndex = 1;
            // 
            // vAddCollector
            // 
            this.vAddCollector.BackgroundImage = global::Pond.Properties.Resources.comadd;
            this.vAddCollector.BackgroundImageLayout = ImageLayout.Stretch;
            this.vAddCollector.Location = new Point(3, 3);
            this.vAddCollector.Name = "vAddCollector";
            this.vAddCollector.Size = new Size(200, 200);
            this.vAddCollector.TabIndex = 1;
            this.vAddCollector.TabStop = false;
            this.vAddCollector.Click += new EventHandler(this.vAddCollector_Click);
            // 
            // vBase
            // 
            this.vBase.AutoSize = true;
            this.vBase.Controls.Add(this.panel4);
            this.vBase.Controls.Add(this.panel5);
            this.vBase.Controls.Add(this.panel6);
            this.vBase.Controls.Add(this.panel7);
            this.vBase.Dock = DockStyle.Top;
            this.vBase.Location = new Point(0, 0);
            this.vBase.Name = "vBase";
            this.vBase.Size = new Size(600, 132);
            this.vBase.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.vNo);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Location = new Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(200, 60);
            this.panel4.TabIndex = 0;
            // 
            // vNo
            // 
            this.vNo.BackColor = Color.CornflowerBlue;
            this.vNo.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.vNo.Location = new Point(88, 13);
            this.vNo.Name = "vNo";
            this.vNo.Size = new Size(80, 36);
            this.vNo.TabIndex = 2;
            this.vNo.Text = "1001";
            this.vNo.TextAlign = ContentAlignment.MiddleCenter;
            this.vNo.Click += new EventHandler(this.vNo_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new Point(30, 18);
            this.label2.Name = "label2";
            this.label2.Size = new Size(52, 27);
            this.label2.TabIndex = 1;
            this.label2.Text = "编号";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.vCom);
            this.panel5.Controls.Add(this.label5);
            this.panel5.Location = new Point(209, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(220, 60);
            this.panel5.TabIndex = 1;
            this.panel5.Visible = false;
            // 
            // vCom
            // 
            this.vCom.BackColor = Color.CornflowerBlue;
            this.vCom.DropDownStyle = ComboBoxStyle.DropDownList;
            this.vCom.FlatStyle = FlatStyle.Flat;
            this.vCom.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.vCom.FormattingEnabled = true;
            this.vCom.Location = new Point(88, 13);
            this.vCom.Name = "vCom";
            this.vCom.Size = new Size(100, 35);
            this.vCom.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new Point(30, 18);
            this.label5.Name = "label5";
            this.label5.Size = new Size(52, 27);
            this.label5.TabIndex = 1;
            this.label5.Text = "控制";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.vAddr);
            this.panel6.Controls.Add(this.label6);
            this.panel6.Location = new Point(3, 69);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(200, 60);
            this.panel6.TabIndex = 2;
            this.panel6.Visible = false;
            // 
            // vAddr
            // 
            this.vAddr.BackColor = Color.CornflowerBlue;
            this.vAddr.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.vAddr.Location = new Point(88, 13);
            this.vAddr.Name = "vAddr";
            this.vAddr.Size = new Size(80, 36);
            this.vAddr.TabIndex = 2;
            this.vAddr.Text = "1001";
            this.vAddr.TextAlign = ContentAlignment.MiddleCenter;
            this.vAddr.Click += new EventHandler(this.vAddr_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new Point(30, 18);
            this.label6.Name = "label6";
            this.label6.Size = new Size(52, 27);
            this.label6.TabIndex = 1;
            this.label6.Text = "地址";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.vSwitch);
            this.panel7.Controls.Add(this.label1);
            this.panel7.Location = new Point(209, 69);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(220, 60);
            this.panel7.TabIndex = 3;
            // 
            // vSwitch
            // 
            this.vSwitch.BackColor = Color.CornflowerBlue;
            this.vSwitch.DropDownStyle = ComboBoxStyle.DropDownList;
            this.vSwitch.FlatStyle = FlatStyle.Flat;
            this.vSwitch.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.vSwitch.FormattingEnabled = true;
            this.vSwitch.Location = new Point(88, 13);
            this.vSwitch.Name = "vSwitch";
            this.vSwitch.Size = new Size(100, 35);
            this.vSwitch.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(30, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(52, 27);
            this.label1.TabIndex = 1;
            this.label1.Text = "开关";
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::Pond.Properties.Resources.topbg;
            this.panel2.BackgroundImageLayout = ImageLayout.None;
            this.panel2.Controls.Add(this.vDelete);
            this.panel2.Controls.Add(this.vSave);
            this.panel2.Controls.Add(this.vTitle);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(600, 50);
            this.panel2.TabIndex = 0;
            // 
            // vDelete
            // 
            this.vDelete.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.vDelete.BackgroundImage = global::Pond.Properties.Resources.btn2;
            this.vDelete.BackgroundImageLayout = ImageLayout.Stretch;
            this.vDelete.FlatAppearance.BorderSize = 0;
            this.vDelete.FlatStyle = FlatStyle.Flat;
            this.vDelete.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.vDelete.Location = new Point(488, 6);
            this.vDelete.Name = "vDelete";
            this.vDelete.Size = new Size(100, 40);
            this.vDelete.TabIndex = 9;
            this.vDelete.Text = "删除";
            this.vDelete.UseVisualStyleBackColor = true;
            this.vDelete.Click += new EventHandler(this.vDelete_Click);
            // 
            // vSave
            // 
            this.vSave.BackgroundImage = global::Pond.Properties.Resources.btn1;
            this.vSave.BackgroundImageLayout = ImageLayout.Stretch;
            this.vSave.FlatAppearance.BorderSize = 0;
            this.vSave.FlatStyle = FlatStyle.Flat;
            this.vSave.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.vSave.Location = new Point(97, 6);
            this.vSave.Name = "vSave";
            this.vSave.Size = new Size(100, 40);
            this.vSave.TabIndex = 8;
            this.vSave.Text = "保存";
            this.vSave.UseVisualStyleBackColor = true;
            this.vSave.Click += new EventHandler(this.vSave_Click);
            // 
            // vTitle
            // 
            this.vTitle.AutoSize = true;
            this.vTitle.Font = new Font("微软雅黑", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.vTitle.Location = new Point(21, 12);
            this.vTitle.Name = "vTitle";
            this.vTitle.Size = new Size(54, 28);
            this.vTitle.TabIndex = 0;
            this.vTitle.Text = "新增";
            // 
            // PondPage
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.vLeft);
            this.Name = "PondPage";
            this.Size = new Size(800, 800);
            this.vLeft.ResumeLayout(false);
            this.vLeft.PerformLayout();
            this.vList.ResumeLayout(false);
            ((ISupportInitialize)(this.vAdd)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.vCollector.ResumeLayout(false);
            ((ISupportInitialize)(this.vAddCollector)).EndInit();
            this.vBase.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
