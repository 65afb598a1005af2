<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.horse.Book_List" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>赛马场投注记录</title></head><body>
<h3>赛马场投注记录</h3>
<div><a href="book_list.aspx?<%=q%>&amp;touserid=<%=touserid%>&amp;toid=<%=toid%>">全部</a> | <a href="book_list.aspx?<%=q%>&amp;touserid=<%=touserid%>&amp;toid=<%=toid%>&amp;towin=1">赢的</a> | <a href="book_list.aspx?<%=q%>&amp;touserid=<%=touserid%>&amp;toid=<%=toid%>&amp;towin=2">输的</a></div>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<% if (listVo != null) { kk = index + 1; foreach (var b in listVo) { %>
<div class="bet"><%=kk++%>. <a href="book_list.aspx?<%=q%>&amp;touserid=<%=b.userid%>"><%=HttpUtility.HtmlEncode(b.nickname)%>(<%=b.userid%>)</a> 第<%=b.periodID%>期 <%=b.typesName%> 投<%=b.myMoney%> <%=b.state == 1 ? "赢" + b.getMoney : b.state == 2 ? "输" : "未开奖"%></div>
<% } } %>
<div><%=linkURL%></div>
<div><a href="index.aspx?<%=q%>">返回赛马场</a></div>
</body></html>
