<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MWebConfig.aspx.cs" Inherits="Stat.web.Manerger.MWebConfig" MasterPageFile="~/Manerger/Manger.Master" ValidateRequest="false" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<asp:Panel ID="pnWebList" runat="server">
<asp:GridView ID="gvWebList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvWebList_RowDataBound" OnRowDeleting="gvWebList_RowDeleting" OnRowEditing="gvWebList_RowEditing">
<Columns>
<asp:BoundField DataField="ID" HeaderText="编号" />
<asp:BoundField DataField="WebName" HeaderText="网站名称" />
<asp:BoundField DataField="WebUrl" HeaderText="网址" />
<asp:TemplateField HeaderText="注册"><ItemTemplate><%# IsReg(Eval("IsReg")) %></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowEditButton="true" EditText="修改" />
<asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
</Columns>
</asp:GridView>
</asp:Panel>
<asp:Panel ID="pnEditWeb" runat="server" Visible="false">
<table>
<tr><td>网站名称：</td><td><asp:TextBox ID="txtWebName" runat="server" /></td></tr>
<tr><td>网址：</td><td><asp:TextBox ID="txtWebUrl" runat="server" /></td></tr>
<tr><td>Logo：</td><td>
<asp:Panel ID="pnBtnUpLoad" runat="server"><asp:FileUpload ID="fupd" runat="server" /> <asp:Button ID="btnUpFileImg" runat="server" Text="上传" OnClick="btnUpFile1_Click" /></asp:Panel>
<asp:Panel ID="pnSignImg" runat="server" Visible="false"><asp:TextBox ID="txtImgPath" runat="server" /> <asp:Button ID="rebtn" runat="server" Text="重新上传" OnClick="rebtn1_Click" /></asp:Panel>
</td></tr>
<tr><td>统计代码：</td><td><asp:TextBox ID="txtStat" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>版权：</td><td><asp:TextBox ID="txtCopy" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>页脚：</td><td><asp:TextBox ID="txtFoot" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>显示编号：</td><td><asp:TextBox ID="txtShowID" runat="server" /></td></tr>
<tr><td>开放注册：</td><td><asp:RadioButtonList ID="rBtnIsReg" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">开放</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>状态：</td><td><asp:RadioButtonList ID="rBtnState" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">运行</asp:ListItem><asp:ListItem Value="0">停止</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>密码MD5：</td><td><asp:RadioButtonList ID="rBtnIsMD5" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:HiddenField ID="hdfId" runat="server" /><asp:Button ID="btnEditSave" runat="server" Text="保存" OnClick="btnEditSave_Click" /></td></tr>
</table>
</asp:Panel>
</asp:Content>
