<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.shoot.ClassConfigAll" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>射门设置</title></head><body>
<h3>射门设置</h3>
<% if (INFO == "OK") { %><div id="info">保存成功！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<form method="post" action="ClassConfigAll.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="backtype" value="<%=HttpUtility.HtmlAttributeEncode(backtype)%>"/>
<div>最少押金：<input name="par0" value="<%=par0%>"/></div>
<div>最多押金：<input name="par1" value="<%=par1%>"/></div>
<div>赢家得到的比例(%)：<input name="par2" value="<%=par2%>"/></div>
<div>每人每天发起挑战次数：<input name="par3" value="<%=par3%>"/></div>
<div>显示聊天条数(最多10)：<input name="par4" value="<%=par4%>"/></div>
<input type="submit" value="保存"/>
</form>
<div><% if (backtype == "1") { %><a href="<%=http_start%>games/gamesAdmin.aspx?<%=q%>">返回游戏管理</a><% } else { %><a href="index.aspx?<%=q%>">返回射门</a><% } %></div>
</body></html>
