<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.touzi.ClassConfigAll" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>骰子设置</title></head><body>
<h3>骰子设置</h3>
<% if (INFO == "OK") { %><div id="info">保存成功！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<form method="post" action="ClassConfigAll.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="backtype" value="<%=HttpUtility.HtmlAttributeEncode(backtype)%>"/>
<div>赢家得到的比例(%)：<input name="par0" value="<%=par0%>"/></div>
<div><%=GamesClassManager.Tool.GetTouziTypeCN(1)%>赔率：<input name="par1" value="<%=par1%>"/></div>
<div><%=GamesClassManager.Tool.GetTouziTypeCN(2)%>赔率：<input name="par2" value="<%=par2%>"/></div>
<div><%=GamesClassManager.Tool.GetTouziTypeCN(3)%>赔率：<input name="par3" value="<%=par3%>"/></div>
<div><%=GamesClassManager.Tool.GetTouziTypeCN(4)%>赔率：<input name="par4" value="<%=par4%>"/></div>
<div><%=GamesClassManager.Tool.GetTouziTypeCN(5)%>赔率：<input name="par5" value="<%=par5%>"/></div>
<div>每期分钟数：<input name="par6" value="<%=par6%>"/></div>
<div>每注最少投币：<input name="par7" value="<%=par7%>"/> 最多投币：<input name="par8" value="<%=par8%>"/></div>
<div>显示聊天条数(最多10)：<input name="par9" value="<%=par9%>"/></div>
<div>豹子控制(0不控制，1-4重掷次数，大于4不开豹子，最多10)：<input name="par10" value="<%=par10%>"/></div>
<div>每期最多下注数(0不限)：<input name="par11" value="<%=par11%>"/></div>
<div>每期最多投币(0不限)：<input name="par12" value="<%=par12%>"/></div>
<input type="submit" value="保存"/>
</form>
<div><% if (backtype == "1") { %><a href="<%=http_start%>games/gamesAdmin.aspx?<%=q%>">返回游戏管理</a><% } else { %><a href="index.aspx?<%=q%>">返回骰子</a><% } %></div>
</body></html>
