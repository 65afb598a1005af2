<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.quankun.ClassConfigAll" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>乾坤宝设置</title></head><body>
<h3>乾坤宝设置</h3>
<% if (INFO == "OK") { %><div id="info">保存成功！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<form method="post" action="ClassConfigAll.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="backtype" value="<%=backtype%>"/>
<div>赢家得到的比例(%)：<input name="par0" value="<%=par0%>"/></div>
<div>1点赔率：<input name="par1" value="<%=par1%>"/></div>
<div>2点赔率：<input name="par2" value="<%=par2%>"/></div>
<div>3点赔率：<input name="par3" value="<%=par3%>"/></div>
<div>4点赔率：<input name="par4" value="<%=par4%>"/></div>
<div>5点赔率：<input name="par5" value="<%=par5%>"/></div>
<div>6点赔率：<input name="par6" value="<%=par6%>"/></div>
<div>每期时长(分钟)：<input name="par7" value="<%=par7%>"/></div>
<div>每注最少：<input name="par8" value="<%=par8%>"/> 最多：<input name="par9" value="<%=par9%>"/></div>
<div>奖池：<input name="par10" value="<%=par10%>"/></div>
<div>显示聊天条数(0不显示)：<input name="par11" value="<%=par11%>"/></div>
<div>开出6点的控制(4及以下6点重开为1-4点，大于4重摇该次数)：<input name="par12" value="<%=par12%>"/></div>
<div>每期每人最多下注数(0不限)：<input name="par13" value="<%=par13%>"/></div>
<div>每期每人最多投币(0不限)：<input name="par14" value="<%=par14%>"/></div>
<input type="submit" value="保存"/>
</form>
<div><% if (backtype == "1") { %><a href="<%=http_start%>games/gamesAdmin.aspx?<%=q%>">返回游戏管理</a><% } else { %><a href="index.aspx?<%=q%>">返回乾坤宝</a><% } %></div>
</body></html>
