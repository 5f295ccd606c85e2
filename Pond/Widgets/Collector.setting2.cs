/*
 * Edits one value of a probe record, Fix. SetData shows it in a label and must be called before
 * saving. vSave_Click parses the label back into the record. It writes through
 * CollectorData.ToEdit only for a pond id above zero, then raises Saved and closes.
 */
using DmUI;
using PondDb;
using PondDb.Models;
using System;
using System.Windows.Forms;

namespace Pond.Widgets
{
    /// <summary>
    /// 亚硝酸仪器配置：修正值（两次读数之间的最大变化，0 为不修正）
    /// </summary>
    public partial class CollectorSetting2 : CollectorForm
    {
        CollectorModel mData;

        public Action Saved;

        public CollectorSetting2()
        {
            InitializeComponent();
        }

        public void SetData(CollectorModel data)
        {
            mData = data;
            vFix.Text = mData.Fix.ToString();
        }

        private void vFix_Click(object sender, EventArgs e)
        {
            setKeyboard(vFix, 3, 0, 999);
        }

        private void vSave_Click(object sender, EventArgs e)
        {
            mData.Fix = double.Parse(vFix.Text);
            // A probe of an unsaved pond is stored with the pond.
            if (mData.PondId > 0)
            {
                CollectorData.ToEdit(mData);
            }
            // Runs whether or not the record was written.
            Saved?.Invoke();
            Close();
        }
    }
}
