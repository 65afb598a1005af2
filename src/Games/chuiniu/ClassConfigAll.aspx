<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.chuiniu.ClassConfigAll" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>吹牛设置</title></head><body>
<h3>吹牛设置</h3>
<% if (INFO == "OK") { %><div id="info">保存成功！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<form method="post" action="ClassConfigAll.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="backtype" value="<%=HttpUtility.HtmlAttributeEncode(backtype)%>"/>
<div>最小下注值：<input name="par0" value="<%=par0%>"/></div>
<div>每日上限：<input name="par1" value="<%=par1%>"/></div>
<div>赔率(%)：<input name="par2" value="<%=par2%>"/></div>
<div>下庄概率(%)：<input name="par3" value="<%=par3%>"/></div>
<div>第五项(最多10)：<input name="par4" value="<%=par4%>"/></div>
<input type="submit" value="保存"/>
</form>
<div><% if (backtype == "1") { %><a href="<%=http_start%>games/gamesAdmin.aspx?<%=q%>">返回游戏管理</a><% } else { %><a href="<%=http_start%>games/gamesindex.aspx?<%=q%>">返回游戏大厅</a><% } %></div>
</body></html>
