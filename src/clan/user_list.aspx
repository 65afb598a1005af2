<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.user_List" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>家族成员</title></head><body>
<h3>家族成员(<%=total%>人)</h3>
<div>排序：<a href="user_list.aspx?<%=q%>&amp;id=<%=id%>&amp;type=0">最新加入</a> | <a href="user_list.aspx?<%=q%>&amp;id=<%=id%>&amp;type=1">积分</a></div>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% if (listVo != null) { foreach (var u in listVo) { %><div class="member"><%=index + kk++%>.<a href="myinfo.aspx?<%=q%>&amp;touserid=<%=u.userid%>">ID:<%=u.userid%></a><%=clanVo?.createid == u.userid ? "(族长)" : ""%> 积分:<%=u.mark%> 能量:<%=u.power%> 攻击:<%=u.pk_attack%> 被攻击:<%=u.pk_attacked%> 加入:<%=u.clan_joindate.ToString("yyyy-MM-dd")%> <a href="<%=http_start%>games/clan/user_del.aspx?<%=q%>&amp;id=<%=id%>&amp;touserid=<%=u.userid%>&amp;page=<%=CurrentPage%>">删除</a></div><% } } %>
<%=linkURL%>
<div><a href="my.aspx?<%=q%>&amp;id=<%=id%>">返回家族</a></div>
</body></html>
