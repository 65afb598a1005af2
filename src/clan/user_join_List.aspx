<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.user_join_List" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; string qi = q + "&amp;id=" + id; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>审核成员</title></head><body>
<h3><%=HttpUtility.HtmlEncode(bookVo.clan_name)%> 审核成员</h3>
<% if (INFO != "") { %><div id="info"><%=HttpUtility.HtmlEncode(INFO)%></div><% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% if (listVo != null) { foreach (var x in listVo) { %><div class="request"><%=index + kk++%>.<a href="myinfo.aspx?<%=q%>&amp;touserid=<%=x.userid%>">ID:<%=x.userid%></a>：<%=HttpUtility.HtmlEncode(x.request_message)%> <%=x.request_time.ToString("yyyy-MM-dd HH:mm")%> <a href="user_join_List.aspx?<%=qi%>&amp;action=ok&amp;touserid=<%=x.userid%>">通过</a> | <a href="user_join_List.aspx?<%=qi%>&amp;action=no&amp;touserid=<%=x.userid%>">不通过</a></div><% } } %>
<%=linkURL%>
<div><a href="user_join_List.aspx?<%=qi%>&amp;action=okall">全部通过</a></div>
<div><a href="my.aspx?<%=qi%>">返回家族</a></div>
</body></html>
