/*
 * Final wizard page: shows where the package was written and, for three kinds of problems recorded
 * in Global.m_strMsgList, a line naming the affected objects. AddMessageBlock turns each category
 * that has items into a resource prefix followed by the comma-separated object names and appends
 * it to m_strList in call order. If any category had items, a heading and up to three of those
 * lines are shown in TextBlock4 to TextBlock7.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using PackagerLogic;
using SolutionPackagerWizard.Properties;

namespace SolutionPackagerWizard
{
    public partial class PageCompleted : Page, IPageValidator
    {
        private List<string> m_strList = new List<string>();

        public PageCompleted()
        {
            InitializeComponent();
            this.Title = Properties.Resources.PageCompleted_m_PageTitle;
            this.PageCompleted_TextBlock1.Text = Properties.Resources.PageCompleted_TextBlock1;
            this.PageCompleted_TextBlock2.Text = Properties.Resources.PageCompleted_TextBlock2;
            this.Loaded += new RoutedEventHandler(PageCompleted_Loaded);
        }

        /// <summary>
        /// Returns false and adds nothing when the category's entry is null or has no items.
        /// Example: prefix P: with objects A and B builds P:A,B, and then the trailing comma is
        /// trimmed.
        /// </summary>
        private Boolean AddMessageBlock(MsgItem.OBJTYPE objType, string strMsg)
        {
            if (null != Global.m_strMsgList[(int)objType] && Global.m_strMsgList[(int)objType].HasItem)
            {
                foreach (string strValue in Global.m_strMsgList[(int)objType].m_strObjList)
                {
                    strMsg = strMsg + strValue + ",";
                }
                strMsg = strMsg.TrimEnd(',');
                m_strList.Add(strMsg);
                return true;
            }
            return false;
        }
        private void PageCompleted_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.PageCompleted_TextBlock3.Text = App.m_strPackLocation;
            Boolean bFaild = false;
            // The conditional keeps bFaild true once any call returns true, while still calling
            // AddMessageBlock for every category.
            bFaild = this.AddMessageBlock(MsgItem.OBJTYPE.UDO_NOT_ACCESS, Properties.Resources.PageCompleted_UDO) ? true : bFaild;
            bFaild = this.AddMessageBlock(MsgItem.OBJTYPE.ISV_SCRIPT_INVALID, Properties.Resources.PageCompleted_ISV) ? true : bFaild;
            bFaild = this.AddMessageBlock(MsgItem.OBJTYPE.ISV_TRIGGER_ENCRYPT, Properties.Resources.PageCompleted_TABLE) ? true : bFaild;
            if (bFaild)
            {
                this.PageCompleted_TextBlock4.Text = Properties.Resources.PageCompleted_TextBlock4;
                if (m_strList.Count > 0)
                {
                    this.PageCompleted_TextBlock5.Text = m_strList[0];
                }
                if (m_strList.Count > 1)
                {
                    this.PageCompleted_TextBlock6.Text = m_strList[1];
                }
                if (m_strList.Count > 2)
                {
                    this.PageCompleted_TextBlock7.Text = m_strList[2];
                }
            }
        }

        public virtual Boolean IsValidate()
        {
            return true;
        }

        public virtual Boolean Prepare()
        {
            return true;
        } 
    }
}
