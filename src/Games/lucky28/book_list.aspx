<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.lucky28.Book_List" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>幸运28投注记录</title></head><body>
<h3>幸运28投注记录</h3>
<div><a href="book_list.aspx?<%=q%>&amp;touserid=<%=touserid%>&amp;toid=<%=toid%>">全部</a> | <a href="book_list.aspx?<%=q%>&amp;touserid=<%=touserid%>&amp;toid=<%=toid%>&amp;towin=1">中奖</a> | <a href="book_list.aspx?<%=q%>&amp;touserid=<%=touserid%>&amp;toid=<%=toid%>&amp;towin=2">未中</a></div>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<% if (listVo != null) { foreach (var b in listVo) { %>
<div><%=index + kk++%>. <%=HttpUtility.HtmlEncode(b.nickname)%>(<%=b.userid%>) 第<%=b.periodID%>期 押<%=HttpUtility.HtmlEncode(b.typesName)%> <%=b.myMoney%> <%=b.state == 1 ? "中奖 " + b.getMoney : b.state == 2 ? "未中" : "未开奖"%></div>
<% } } %>
<%=linkURL%>
<div><a href="index.aspx?<%=q%>">返回幸运28</a></div>
</body></html>
