/*
 * Edits a single company information record. On a first request editBox shows the edit panel and
 * fills four text areas and the hidden id from the first record of Stat.BLL.Company.Get(). On
 * save, a model is built from the text areas with IsPass and IsTop fixed at 1, and the company
 * cache is cleared. The record is then updated when the hidden id is positive, or inserted
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Stat.BLL;
using Stat.Model;
using Stat.Plugin;
using Stat.Cache;
namespace Stat.web.Manerger
{
    public partial class MCompany : System.Web.UI.Page
    {
        /// <summary>
        /// Cache remover from CacheFatory, used on save to drop the company cache.
        /// </summary>
        Stat.Cache.IRemoveCache removeCache = CacheFatory.CreateRemoveCache();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                editBox();//编辑
            }
        }

        private void editBox()
        {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            // When Get returns no rows, the fields and hdfId stay empty, so the next save inserts.
            IList<Stat.Model.Company> list = Stat.BLL.Company.Get();
            if (list.Count > 0)
            {
                hdfId.Value = list[0].ID.ToString();
                txtGSJJ.Value = list[0].About.ToString();
                txtCCJS.Value = list[0].Product;
                txtRCZP.Value = list[0].Advertise;
                txtLXWM.Value = list[0].Contacts;
            }
        }

        protected void btnEditSave_Click(object sender, EventArgs e)
        {
            Stat.Model.Company model = new Stat.Model.Company();
            // The "0" prefix maps an empty hidden id to 0, which selects Insert.
            model.ID = Convert.ToInt32("0" + hdfId.Value);
            model.About = txtGSJJ.Value;
            model.Product = txtCCJS.Value;
            model.Advertise = txtRCZP.Value;
            model.Contacts = txtLXWM.Value;
            model.IsPass = 1;
            model.IsTop = 1;
            // The cache is cleared before the database write, whether or not that write succeeds.
            removeCache.RemoveCompanyCache();
            if (model.ID > 0)
            {
                if (Stat.BLL.Company.Update(model))
                    Common.Alert("修改成功！", "?");
                else
                    Common.Alert("修改失败！");
            }
            else
            {
                if (Stat.BLL.Company.Insert(model))
                    Common.Alert("添加成功！", "?");
                else
                    Common.Alert("添加失败！");
            }

        }
    }
}
