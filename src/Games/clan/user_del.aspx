<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.games.clan.user_del" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>删除成员</title></head><body>
<h3>删除家族成员</h3>
<% if (INFO == "OK") { %><div id="info">删除成功！</div>
<% } else if (INFO != "") { %><div class="error"><%=HttpUtility.HtmlEncode(INFO)%></div>
<% } else { %><div>确定把会员ID:<%=HttpUtility.HtmlEncode(touserid)%> 从家族删除吗？<a href="user_del.aspx?<%=q%>&amp;action=godel&amp;id=<%=HttpUtility.UrlEncode(id)%>&amp;touserid=<%=HttpUtility.UrlEncode(touserid)%>&amp;page=<%=HttpUtility.UrlEncode(page)%>">确定删除</a></div><% } %>
<div><a href="<%=http_start%>clan/user_list.aspx?<%=q%>&amp;type=2&amp;id=<%=HttpUtility.UrlEncode(id)%>&amp;page=<%=HttpUtility.UrlEncode(page)%>">返回成员列表</a></div>
</body></html>
