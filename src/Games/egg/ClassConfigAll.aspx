<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.egg.ClassConfigAll" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>砸金蛋设置</title></head><body>
<h3>砸金蛋设置</h3>
<% if (INFO == "OK") { %><div id="info">保存成功！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<form method="post" action="ClassConfigAll.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="backtype" value="<%=backtype%>"/>
<div>贫民区每次：<input name="par0" value="<%=par0%>"/> 倍数：<input name="par1" value="<%=par1%>"/></div>
<div>居民区每次：<input name="par2" value="<%=par2%>"/> 倍数：<input name="par3" value="<%=par3%>"/></div>
<div>贵族区每次：<input name="par4" value="<%=par4%>"/> 倍数：<input name="par5" value="<%=par5%>"/></div>
<div>赢家得到的比例(%)：<input name="par6" value="<%=par6%>"/></div>
<div>显示聊天条数(最多10)：<input name="par7" value="<%=par7%>"/></div>
<div>输赢控制(0不控制，1-4固定蛋，大于4必输，最多10)：<input name="par8" value="<%=par8%>"/></div>
<input type="submit" value="保存"/>
</form>
<div><% if (backtype == "1") { %><a href="<%=http_start%>games/gamesAdmin.aspx?<%=q%>">返回游戏管理</a><% } else { %><a href="index.aspx?<%=q%>">返回砸金蛋</a><% } %></div>
</body></html>
