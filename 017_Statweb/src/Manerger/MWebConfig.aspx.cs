/*
 * Admin page for site-wide configuration records: a grid lists them, and an edit panel with a logo
 * upload sub-panel edits or adds one. A positive id in the query opens that record in the editor
 * on the first request; otherwise the grid is bound once. Saving clears the system cache through
 * IRemoveCache, then calls Systems.Update or Systems.Insert depending on the hidden id. Two panels
 * switch between the upload control and the logo path box, which holds the path that gets saved.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.Cache;

namespace Stat.web.Manerger
{
	public class MWebConfig : System.Web.UI.Page
	{
		protected Panel pnWebList;
		protected GridView gvWebList;
		protected Panel pnEditWeb;
		protected TextBox txtWebName;
		protected TextBox txtWebUrl;
		protected Panel pnBtnUpLoad;
		protected FileUpload fupd;
		protected Button btnUpFileImg;
		protected Panel pnSignImg;
		protected TextBox txtImgPath;
		protected Button rebtn;
		protected TextBox txtStat;
		protected TextBox txtCopy;
		protected TextBox txtFoot;
		protected TextBox txtShowID;
		protected RadioButtonList rBtnIsReg;
		protected RadioButtonList rBtnState;
		protected RadioButtonList rBtnIsMD5;
		protected Button btnEditSave;
		protected HiddenField hdfId;
		IRemoveCache removeCache = CacheFatory.CreateRemoveCache();
		protected void Page_Load(object sender, EventArgs e)
		{
			int id = Plugin.Common.Rq_Int("id");
			if (!IsPostBack)
			{
				if (id > 0)
				{
					editBox(id);
				}
				else
				{
					GetList();
				}
			}
		}
		/// <summary>
		/// Always switches to the editor and stores id. When a record is found it shows the path
		/// panel instead of the upload panel. IsReg and IsUse must match radio values or the
		/// selection throws. The MD5 choice is looked up first and skipped when no item matches.
		/// </summary>
		private void editBox(int id)
		{
			pnWebList.Visible = false;
			pnEditWeb.Visible = true;
			hdfId.Value = id.ToString();
			var list = Stat.BLL.Systems.Get(id);
			if (list.Count > 0)
			{
				pnBtnUpLoad.Visible = false;
				pnSignImg.Visible = true;
				txtWebName.Text = list[0].WebName;
				txtWebUrl.Text = list[0].WebUrl;
				txtImgPath.Text = list[0].WebLogo;
				txtStat.Text = list[0].Stat;
				txtFoot.Text = list[0].WebFoot;
				rBtnIsReg.Items.FindByValue(list[0].IsReg.ToString()).Selected = true;
				rBtnState.Items.FindByValue(list[0].IsUse.ToString()).Selected = true;
				txtCopy.Text = list[0].WebCopy;
				txtShowID.Text = list[0].ShowID.ToString();
				if (rBtnIsMD5.Items.FindByValue(list[0].IsUserPwdMD5 ? "1" : "0") != null)
				{
                    rBtnIsMD5.Items.FindByValue(list[0].IsUserPwdMD5 ? "1" : "0").Selected = true;
				}
			}
		}
		private void GetList()
		{
			gvWebList.DataSource = Stat.BLL.Systems.Get();
			gvWebList.DataKeyNames = new string[] { "id" };
			gvWebList.DataBind();
		}

		protected void btnEditSave_Click(object sender, EventArgs e)
		{
			Stat.Model.System model = new Stat.Model.System();
			model.ID = Convert.ToInt32("0" + hdfId.Value);
			model.WebName = Plugin.Common.SafeRequest(txtWebName.Text);
			model.WebUrl = Plugin.Common.SafeRequest(txtWebUrl.Text);
			model.WebLogo = Plugin.Common.SafeRequest(txtImgPath.Text);
			model.Stat = Plugin.Common.SafeRequest(txtStat.Text);
			model.IsUse = Convert.ToInt32(rBtnState.SelectedValue);
			model.IsReg = Convert.ToInt32(rBtnIsReg.SelectedValue);
			model.WebFoot = txtFoot.Text;
			model.WebCopy = txtCopy.Text;
			// A blank ShowID becomes "0" and so 0; non-numeric text makes Convert.ToInt32 throw.
			model.ShowID = Convert.ToInt32("0" + txtShowID.Text);
			model.IsUserPwdMD5 = (rBtnIsMD5.SelectedValue == "1" ? 1 : 0) == 1;
			// The cache is cleared before the write, whether or not the write succeeds.
			removeCache.RemoveSysCache();
			if (model.ID > 0)
			{
				if (Stat.BLL.Systems.Update(model))
				{
					Plugin.Common.Alert("操作成功！", "?");
				}
				else
				{
					Plugin.Common.Alert("操作失败！");
				}
			}

			else
			{
				if (Stat.BLL.Systems.Insert(model))
				{
					Plugin.Common.Alert("操作成功！", "?");
				}
				else
				{
					Plugin.Common.Alert("操作失败！");
				}
			}

		}
		protected void gvWebList_RowDataBound(object sender, GridViewRowEventArgs e)
		{
			// Only data rows are decorated. The delete link is taken as the first control of the
			// sixth cell, and its confirm returning false stops that click's postback.
			if (e.Row.RowIndex >= 0)
			{
				e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#66FF66';");
				e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
				((LinkButton)e.Row.Cells[5].Controls[0]).Attributes.Add("onclick", "return confirm('确认要删除吗？');");
			}
		}
		protected void gvWebList_RowDeleting(object sender, GridViewDeleteEventArgs e)
		{
			int id = int.Parse(gvWebList.DataKeys[e.RowIndex][0].ToString());
			if (Stat.BLL.Systems.Delete(id))
			{
				Plugin.Common.Alert("删除成功！", "?");
			}
			else
			{
				Plugin.Common.Alert("操作失败！");
			}
		}

		protected void gvWebList_RowEditing(object sender, GridViewEditEventArgs e)
		{
			pnWebList.Visible = false;
			pnEditWeb.Visible = true;
			int id = int.Parse(gvWebList.DataKeys[e.NewEditIndex][0].ToString());
			editBox(id);
		}
		protected string IsReg(object o)
		{
			return o.ToString() == "0" ? "运行" : "开放";
		}

		protected void btnUpFile1_Click(object sender, EventArgs e)
		{
			// The button is disabled while the upload runs. A null name means no file came back,
			// so the upload panel is shown again. On success the logo path becomes "/Upfile/" plus
			// the returned name.
			btnUpFileImg.Enabled = false;
			string imgName = Stat.Plugin.UpFile.FileUpAndReturnGetNewFileName(this.Page, fupd, "ver");
			pnBtnUpLoad.Visible = false;
			if (imgName != null)
			{
				pnSignImg.Visible = true;
				txtImgPath.Text = "/Upfile/" + imgName;
			}
			else
			{
				pnSignImg.Visible = false;
				pnBtnUpLoad.Visible = true;
			}
			btnUpFileImg.Enabled = true;
		}

		/// <summary>
		/// Returns to the upload control without clearing txtImgPath, so saving keeps the previous
		/// path unless a new upload replaces it.
		/// </summary>
		protected void rebtn1_Click(object sender, EventArgs e)
		{
			pnSignImg.Visible = false;
			pnBtnUpLoad.Visible = true;
		}
	}
}
