/*
 * Shows one collector's kind, address and serial port on a card and opens dialogs to edit, delete
 * or configure it. SetData must run before any click, because every handler reads mData. After a
 * dialog saves, the card raises DataUpdated; after a delete, it raises DataDeleted. It never
 * rewrites its own labels, so the owner must refresh it. The settings icon is shown only for
 * water-level kinds or KIND_YH2, the same two cases vSetting_Click handles.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Collections.Generic;
using PondDb.Models;
using PondDb;
using Pond.Widgets;
using PondCore;

namespace Pond.Controls {

    /// <summary>
    /// 仪器配置
    /// </summary>
    public partial class InstruItem : UserControl {
        /// <summary>
        /// Set only by SetData; the handlers dereference it without a null check.
        /// </summary>
        private CollectorModel mData;
        private List<ComModel> mComs;

        /// <summary>
        /// Invoked from the Saved event of the edit dialog or either settings dialog.
        /// </summary>
        public Action DataUpdated;

        public Action DataDeleted;

        public InstruItem() {
            InitializeComponent();
        }

        public void SetData( CollectorModel data, List<ComModel> coms ) {
            mData = data;
            mComs = coms;
            // Toggled both ways, so calling SetData again with another kind hides the icon.
            if( KindManager.IsWaterLevel( mData.Kind ) || mData.Kind == CollectorData.KIND_YH2 ) {
                vSetting.Visible = true;
            }
            else {
                vSetting.Visible = false;
            }
            vKind.Text = string.Format( "类型：{0}", StatusManager.GetCollectorKind( mData.Kind, true ) );
            vAddr.Text = string.Format( "地址：{0}", mData.Addr );
            int index = -1;
            // Finds the first port whose Id equals ComId: with ComId 5 and port Ids 3, 5, index
            // becomes 1 and that port's No is shown.
            for( int i = 0; i < mComs.Count; i++ ) {
                if( mComs[i].Id == mData.ComId ) {
                    index = i;
                    break;
                }
            }
            if( index > -1 ) {
                vCom.Text = string.Format( "串口：{0}", mComs[index].No );
            }
            else {
                // An empty list or no matching Id leaves the prefix with no number.
                vCom.Text = "串口：";
            }
        }

        private void vEdit_Click( object sender, EventArgs e ) {
            var frm = new CollectorSave();
            frm.Saved += new Action( delegate () {
                DataUpdated?.Invoke();
            } );
            frm.SetData( mData );
            frm.ShowDialog();
        }

        private void vDel_Click( object sender, EventArgs e ) {
            var frm = new DmUI.Choose();
            frm.SetMessage( "确定删除？" );
            frm.OK += new Action( delegate () {
                try {
                    // With PondId 0 or less, nothing is deleted, but the dialog still closes and
                    // DataDeleted still fires.
                    if( mData.PondId > 0 ) {
                        CollectorData.ToDelete( mData.Id );
                    }
                    // If ToDelete throws, the catch skips this, so the dialog stays open,
                    // DataDeleted is not raised and a toast tells of the failure.
                    frm.Close();
                    DataDeleted?.Invoke();
                }
                catch( Exception ) {
                    DmUI.Toast.Show( "删除失败" );
                }
            } );
            frm.ShowDialog();
        }

        private void vSetting_Click( object sender, EventArgs e ) {
            // Water level is tested first, so a kind matching both tests opens CollectorSetting.
            if( KindManager.IsWaterLevel( mData.Kind ) ) {
                var frm = new CollectorSetting();
                frm.SetData( mData );
                frm.Saved += new Action( delegate () {
                    DataUpdated?.Invoke();
                } );
                frm.ShowDialog();
            }
            else if( mData.Kind == CollectorData.KIND_YH2 ) {
                var frm = new CollectorSetting2();
                frm.SetData( mData );
                frm.Saved += new Action( delegate () {
                    DataUpdated?.Invoke();
                } );
                frm.ShowDialog();
            }
        }
    }
}
