<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.myinfo" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>会员的家族</title></head><body>
<h3>会员ID:<%=touserid%> 加入的家族</h3>
<% if (bookVo != null) { foreach (var m in bookVo) { %><div class="mine"><a href="my.aspx?<%=q%>&amp;id=<%=m.clan_id%>">家族ID:<%=m.clan_id%></a><%=clanBll.GetModel(m.clan_id)?.createid == m.userid ? "(族长)" : ""%> 能量:<%=m.power%> 积分:<%=m.mark%> 加入:<%=m.clan_joindate.ToString("yyyy-MM-dd")%></div><% } } %>
<div><a href="main.aspx?<%=q%>">家族首页</a></div>
</body></html>
