<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.user_pk_List" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>家族争霸场</title></head><body>
<h3>家族争霸场</h3>
<% if (msgVo != null) { foreach (var m in msgVo) { %><div class="msg"><%=HttpUtility.HtmlEncode(m.nickname)%>：<%=HttpUtility.HtmlEncode(m.donickname)%><%=HttpUtility.HtmlEncode(m.message)%> (<%=m.time.ToString("HH:mm:ss")%>)</div><% } } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<h4>场内会员(<%=total%>)</h4>
<% if (listVo != null) { foreach (var u in listVo) { %><div class="pk"><%=index + kk++%>.<a href="myinfo.aspx?<%=q%>&amp;touserid=<%=u.userid%>">ID:<%=u.userid%></a> 进场:<%=u.jointime.ToString("HH:mm:ss")%></div><% } } %>
<%=linkURL%>
<div><a href="user_pk_List.aspx?<%=q%>&amp;id=<%=id%>&amp;r=<%=r%>">刷新</a> | <a href="main.aspx?<%=q%>">家族首页</a></div>
</body></html>
