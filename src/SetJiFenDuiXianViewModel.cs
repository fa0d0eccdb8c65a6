/*
 * Keeps a bindable list of Business.JiFenDuiXian_Query records, filled from Query_JiFen, and opens
 * EditSetJiFenDuiXianViewModel dialogs to add or edit one. InitializeAsync subscribes to the
 * "RefreshSetJiFen" message from that dialog type and then loads the list. Each such message
 * reloads it. OnEvent_关闭页 removes the subscription.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace Stock
{
    public class SetJiFenDuiXianViewModel : Frame.ViewModelBase
    {
        private ObservableCollection<Business.JiFenDuiXian_Query> _SetJiFens;
        public ICommand RefreshJifen_Command
        {
            get
            {
                // Each read of this property builds a new Command. The list is emptied before the
                // query runs, so on an error it stays empty and only the toast is shown.
                return new Command((obj) => {

                    if (SetJiFens == null)
                    {
                        // The collection is created only on the first run and then reused, so
                        // later loads refill the same instance.
                        SetJiFens = new ObservableCollection<Business.JiFenDuiXian_Query>();
                    }
                    SetJiFens.Clear();

                    var result = Business.Biz_所有业务.libOut_查询.Query_JiFen("");

                    if (!string.IsNullOrEmpty(result.ErrorMessage))
                    {
                        base.Toast(result.ErrorMessage);
                        return;
                    }

                    if (result.Result_Data != null)
                    {
                        if (result.Result_Data.Count > 0)
                        {
                            Frame.ToolHelper.AddRange(SetJiFens, result.Result_Data);
                        }
                    }

                });
            }
        }

        public ICommand QueryJiFenDetail_Command
        {
            get
            {
                return new Command((obj) => {

                    // The parameter must be a JiFenDuiXian_Query. Null is ignored, and any other
                    // type throws InvalidCastException at the cast below.
                    if (obj == null)
                    {
                        return;
                    }

                    var 积分设置 = (Business.JiFenDuiXian_Query)obj;
                    Frame.Service_界面跳转.ShowDialog(base.TitleView, typeof(EditSetJiFenDuiXianViewModel), 积分设置, "修改积分设置");//重点
                });
            }
        }

        public ICommand CreateJiFen_Command
        {
            get
            {
                return new Command((obj) => {

                    // Passing null as the data is the only difference from the edit command above.
                    Frame.Service_界面跳转.ShowDialog(base.TitleView, typeof(EditSetJiFenDuiXianViewModel), null, "新增积分设置");//重点
                });
            }
        }

        public ObservableCollection<Business.JiFenDuiXian_Query> SetJiFens
        {
            get
            {
                return _SetJiFens;
            }
            set
            {
                _SetJiFens = value;
                // Raises a notification so bindings pick up a replaced collection, not just
                // changed items.
                OnPropertyChanged("SetJiFens");
            }
        }

        /// <summary>没有验证权限的
        /// 
        /// </summary>
        public override void InitializeAsync(object navigationData)
        {
            do_注册消息();

            RefreshJifen_Command.Execute(null);//加载
        }

        public void do_注销消息()
        {
            MessagingCenter.Unsubscribe<EditSetJiFenDuiXianViewModel>(this, "RefreshSetJiFen");
        }

        public void do_注册消息()
        {
            MessagingCenter.Subscribe<EditSetJiFenDuiXianViewModel>(this, "RefreshSetJiFen", (sender) => {

                RefreshJifen_Command.Execute(null);
            });
        }

        public override bool OnEvent_关闭页()
        {
            // Unsubscribes before the base close so messages sent afterwards no longer reload this
            // list.
            do_注销消息();
            return base.OnEvent_关闭页();
        }
    }
}
