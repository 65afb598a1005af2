<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.war.Book_View" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>军团挑战</title></head><body>
<h3>军团挑战 [<%=bookVo.id%>]</h3>
<div>发起：<%=HttpUtility.HtmlEncode(bookVo.nickName)%>(ID:<%=bookVo.userid%>) <%=bookVo.addtime.ToString("yyyy-MM-dd HH:mm")%></div>
<div>押金：<%=bookVo.myMoney%> <%=siteVo.sitemoneyname%></div>
<% if (bookVo.state == 0) { %><div>等待应战。 <a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.id%>">应战</a></div>
<% } else { %><div>发起者阵形：<%=bookVo.myWar%></div>
<div>应战：<%=HttpUtility.HtmlEncode(bookVo.winNickname)%>(ID:<%=bookVo.winUserid%>) 阵形<%=bookVo.winWar%> <%=bookVo.winTime.ToString("yyyy-MM-dd HH:mm")%></div>
<div>结果：<%=bookVo.state == 1 ? "应战者赢" : bookVo.state == 2 ? "发起者赢" : "平局"%></div><% } %>
<div><a href="book_list.aspx?<%=q%>&amp;type=<%=HttpUtility.UrlEncode(type)%>&amp;touserid=<%=HttpUtility.UrlEncode(touserid)%>">返回列表</a> | <a href="index.aspx?<%=q%>">返回军团</a></div>
</body></html>
