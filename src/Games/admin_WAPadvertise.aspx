<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.games.admin_WAPadvertise" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>游戏大厅广告</title></head><body>
<h3>游戏大厅广告</h3>
<% if (INFO == "OK") { %><div id="info">保存成功！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<form method="post" action="admin_WAPadvertise.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="page" value="<%=HttpUtility.HtmlAttributeEncode(page)%>"/>
<div>简体版顶部：<textarea name="secondShowTop"><%=HttpUtility.HtmlEncode(adVo.secondShowTop)%></textarea></div>
<div>简体版底部：<textarea name="secondShowDown"><%=HttpUtility.HtmlEncode(adVo.secondShowDown)%></textarea></div>
<div>彩版顶部：<textarea name="threeShowTop"><%=HttpUtility.HtmlEncode(adVo.threeShowTop)%></textarea></div>
<div>彩版底部：<textarea name="threeShowDown"><%=HttpUtility.HtmlEncode(adVo.threeShowDown)%></textarea></div>
<input type="submit" value="保存"/>
</form>
<div><a href="gamesAdmin.aspx?<%=q%>">返回游戏管理</a></div>
</body></html>
