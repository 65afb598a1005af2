<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.stone.Book_View" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; string[] names = { "", "石头", "剪刀", "布" }; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>石头剪刀布挑战</title></head><body>
<h3>石头剪刀布挑战 [<%=bookVo.id%>]</h3>
<div>发起：<%=HttpUtility.HtmlEncode(bookVo.nickName)%>(ID:<%=bookVo.userid%>) <%=bookVo.addtime.ToString("yyyy-MM-dd HH:mm")%></div>
<div>押金：<%=bookVo.myMoney%> <%=siteVo.sitemoneyname%></div>
<% if (bookVo.state == 0) { %><div>等待应战。 <a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.id%>">应战</a></div>
<% } else { %><div>发起者出：<%=names[bookVo.myStone]%></div>
<div>应战：<%=HttpUtility.HtmlEncode(bookVo.winNickname)%>(ID:<%=bookVo.winUserid%>) 出<%=names[bookVo.winStone]%> <%=bookVo.winTime.ToString("yyyy-MM-dd HH:mm")%></div>
<div>结果：<%=bookVo.state == 1 ? "应战者赢" : bookVo.state == 2 ? "发起者赢" : "打平"%></div><% } %>
<div><a href="book_list.aspx?<%=q%>&amp;type=<%=HttpUtility.UrlEncode(type)%>&amp;touserid=<%=HttpUtility.UrlEncode(touserid)%>">返回列表</a> | <a href="main.aspx?<%=q%>">返回石头剪刀布</a></div>
</body></html>
