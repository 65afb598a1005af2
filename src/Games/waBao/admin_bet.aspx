<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.waBao.admin_bet" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>挖宝清除记录</title></head><body>
<h3>挖宝清除记录</h3>
<% if (INFO == "OK") { %><div id="info">操作完成！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div><a href="admin_bet.aspx?<%=q%>&amp;action=godel&amp;typeid=0">清除所有开宝记录</a>(未开宝的下注将作废)</div>
<div><a href="admin_bet.aspx?<%=q%>&amp;action=godel&amp;typeid=1">清除所有下注记录</a>(未兑的奖也一并清除)</div>
<div><a href="admin_bet.aspx?<%=q%>&amp;action=godel&amp;typeid=2">清除挖宝排行榜</a></div>
<div><a href="index.aspx?<%=q%>">返回挖宝</a></div>
</body></html>
