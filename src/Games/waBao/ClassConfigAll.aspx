<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.waBao.ClassConfigAll" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   Func<string, string> v = s => HttpUtility.HtmlAttributeEncode(s); %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>挖宝设置</title></head><body>
<h3>挖宝设置</h3>
<% if (INFO == "OK") { %><div id="info">保存成功！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<form method="post" action="ClassConfigAll.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="backtype" value="<%=v(backtype)%>"/>
<div>返奖比例(%)：<input name="par0" value="<%=v(par0)%>"/></div>
<div>赔率 大小：<input name="par1" value="<%=v(par1)%>"/> 单双：<input name="par17" value="<%=v(par17)%>"/></div>
<div>赔率 和值9-12：<input name="par2" value="<%=v(par2)%>"/> 和值8/13：<input name="par3" value="<%=v(par3)%>"/> 和值7/14：<input name="par4" value="<%=v(par4)%>"/></div>
<div>赔率 和值6/15：<input name="par5" value="<%=v(par5)%>"/> 和值5/16：<input name="par6" value="<%=v(par6)%>"/> 和值4/17：<input name="par13" value="<%=v(par13)%>"/></div>
<div>赔率 对子：<input name="par14" value="<%=v(par14)%>"/> 豹子：<input name="par15" value="<%=v(par15)%>"/> 任意豹子：<input name="par16" value="<%=v(par16)%>"/></div>
<div>每期分钟数：<input name="par7" value="<%=v(par7)%>"/></div>
<div>每注最少：<input name="par8" value="<%=v(par8)%>"/> 最多：<input name="par9" value="<%=v(par9)%>"/></div>
<div>宝藏(只作显示)：<input name="par10" value="<%=v(par10)%>"/></div>
<div>首页聊天条数：<input name="par11" value="<%=v(par11)%>"/></div>
<div>(保留)：<input name="par12" value="<%=v(par12)%>"/></div>
<div>每人每期最多注数(0不限)：<input name="par18" value="<%=v(par18)%>"/></div>
<div>每人每期最多下注额(0不限)：<input name="par19" value="<%=v(par19)%>"/></div>
<div>每人每期每种玩法最多下注额(0不限)：<input name="par20" value="<%=v(par20)%>"/></div>
<div>最多隔几期必开豹子：<input name="par21" value="<%=v(par21)%>"/></div>
<input type="submit" value="保存"/>
</form>
<div><% if (backtype == "1") { %><a href="<%=http_start%>games/gamesAdmin.aspx?<%=q%>">返回游戏管理</a><% } else { %><a href="index.aspx?<%=q%>">返回挖宝</a><% } %></div>
</body></html>
