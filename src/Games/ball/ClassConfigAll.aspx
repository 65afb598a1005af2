<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.ClassConfigAll" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>足球竞猜设置</title></head><body>
<h3>足球竞猜设置</h3>
<% if (INFO == "OK") { %><div id="info">保存成功！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<form method="post" action="ClassConfigAll.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="backtype" value="<%=backtype%>"/>
<div>per(帮助页显示)：<input name="par0" value="<%=par0%>"/></div>
<div>单注最少：<input name="par1" value="<%=par1%>"/> 单注最多：<input name="par2" value="<%=par2%>"/></div>
<div>每场最多注数(0不限)：<input name="par3" value="<%=par3%>"/></div>
<div>每场最多投注额(0不限)：<input name="par4" value="<%=par4%>"/></div>
<div>保留：<input name="par5" value="<%=par5%>"/> 保留：<input name="par6" value="<%=par6%>"/></div>
<div>封盘秒数(帮助页显示)：<input name="par7" value="<%=par7%>"/></div>
<div>串串最少投注：<input name="par8" value="<%=par8%>"/> 串串最多投注：<input name="par9" value="<%=par9%>"/></div>
<div>串串最少场数：<input name="par10" value="<%=par10%>"/> 串串最多场数：<input name="par11" value="<%=par11%>"/></div>
<div>每场每种玩法最多投注额(0不限)：<input name="par12" value="<%=par12%>"/></div>
<input type="submit" value="保存"/>
</form>
<div><% if (backtype == "1") { %><a href="<%=http_start%>games/gamesAdmin.aspx?<%=q%>">返回游戏管理</a><% } else { %><a href="index.aspx?<%=q%>">返回足球竞猜</a><% } %></div>
</body></html>
