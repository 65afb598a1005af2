<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.apple.ClassConfigAll" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>苹果机设置</title></head><body>
<h3>苹果机设置</h3>
<% if (INFO == "OK") { %><div id="info">保存成功！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<form method="post" action="ClassConfigAll.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="backtype" value="<%=HttpUtility.HtmlAttributeEncode(backtype)%>"/>
<div>赢家得到的比例(%)：<input name="par0" value="<%=par0%>"/></div>
<div><%=GamesClassManager.Tool.GetAppleCN(1)%>赔率：<input name="par1" value="<%=par1%>"/></div>
<div><%=GamesClassManager.Tool.GetAppleCN(2)%>赔率：<input name="par2" value="<%=par2%>"/></div>
<div><%=GamesClassManager.Tool.GetAppleCN(3)%>赔率：<input name="par3" value="<%=par3%>"/></div>
<div><%=GamesClassManager.Tool.GetAppleCN(4)%>赔率：<input name="par4" value="<%=par4%>"/></div>
<div><%=GamesClassManager.Tool.GetAppleCN(5)%>赔率：<input name="par5" value="<%=par5%>"/></div>
<div><%=GamesClassManager.Tool.GetAppleCN(6)%>赔率：<input name="par6" value="<%=par6%>"/></div>
<div><%=GamesClassManager.Tool.GetAppleCN(7)%>赔率：<input name="par7" value="<%=par7%>"/></div>
<div><%=GamesClassManager.Tool.GetAppleCN(8)%>赔率：<input name="par8" value="<%=par8%>"/></div>
<div><%=GamesClassManager.Tool.GetAppleCN(9)%>赔率：<input name="par9" value="<%=par9%>"/></div>
<div><%=GamesClassManager.Tool.GetAppleCN(10)%>赔率：<input name="par10" value="<%=par10%>"/></div>
<div><%=GamesClassManager.Tool.GetAppleCN(11)%>赔率：<input name="par11" value="<%=par11%>"/></div>
<div><%=GamesClassManager.Tool.GetAppleCN(12)%>赔率：<input name="par12" value="<%=par12%>"/></div>
<div><%=GamesClassManager.Tool.GetAppleCN(13)%>赔率：<input name="par13" value="<%=par13%>"/></div>
<div><%=GamesClassManager.Tool.GetAppleCN(14)%>赔率：<input name="par14" value="<%=par14%>"/></div>
<div>每期分钟数：<input name="par15" value="<%=par15%>"/></div>
<div>每倍：<input name="par16" value="<%=par16%>"/></div>
<div>最小倍数：<input name="par17" value="<%=par17%>"/> 最大倍数：<input name="par18" value="<%=par18%>"/></div>
<div>显示聊天条数(最多10)：<input name="par19" value="<%=par19%>"/></div>
<div>大奖控制(0不控制，1-4重开次数，大于4不开大奖，最多10)：<input name="par20" value="<%=par20%>"/></div>
<div>每期最多下注数(0不限)：<input name="par21" value="<%=par21%>"/></div>
<div>每期最多投币(0不限)：<input name="par22" value="<%=par22%>"/></div>
<div>每期每种玩法最多投币(0不限)：<input name="par23" value="<%=par23%>"/></div>
<input type="submit" value="保存"/>
</form>
<div><% if (backtype == "1") { %><a href="<%=http_start%>games/gamesAdmin.aspx?<%=q%>">返回游戏管理</a><% } else { %><a href="index.aspx?<%=q%>">返回苹果机</a><% } %></div>
</body></html>
