<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.book_view" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string go = "doit.aspx?" + q + "&amp;id=" + bookVo.ID + "&amp;ptype=" + ptype + "&amp;page=" + page + "&amp;paytype=";
   string pk = bookVo.p_type == 1 ? GamesClassManager.Tool.GetBallCNname_from_p_pn(bookVo.p_pn) + "." + GamesClassManager.Tool.GetBallCNname_from_p_pk(bookVo.p_pk) : bookVo.p_pk.ToString("f2");
   string dx = bookVo.p_type == 1 ? GamesClassManager.Tool.GetBallCNname_from_p_dx_pk(bookVo.p_dx_pk) : bookVo.p_dx_pk.ToString("f2"); %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>足球竞猜</title></head><body>
<h3>足球竞猜 - <%=HttpUtility.HtmlEncode(bookVo.p_title)%></h3>
<div id="match"><%=HttpUtility.HtmlEncode(bookVo.p_one)%> VS <%=HttpUtility.HtmlEncode(bookVo.p_two)%></div>
<div>比赛时间：<%=bookVo.p_TPRtime.ToString("yyyy-MM-dd HH:mm")%><% if (bookVo.p_ison == 1) { %> 滚球截止：<%=bookVo.p_oncetime.ToString("yyyy-MM-dd HH:mm")%><% } %></div>
<% if (bookVo.p_active == 1) { %><div>已结算，比分 <%=bookVo.p_result_one%>:<%=bookVo.p_result_two%></div><% } else if (bookVo.p_active == 2) { %><div>本场已作废</div><% } else if (bookVo.p_active == 3) { %><div>准备结算，比分 <%=bookVo.p_result_one%>:<%=bookVo.p_result_two%></div><% } %>
<div>上下盘：<%=HttpUtility.HtmlEncode(bookVo.p_one)%>(<%=pk%>)<%=HttpUtility.HtmlEncode(bookVo.p_two)%>
<% if (bookVo.p_isluckone == 1) { %>已封盘<% } else { %><a href="<%=go%>1">压<%=HttpUtility.HtmlEncode(bookVo.p_one)%>(<%=bookVo.p_one_lu.ToString("f2")%>)</a> <a href="<%=go%>2">压<%=HttpUtility.HtmlEncode(bookVo.p_two)%>(<%=bookVo.p_two_lu.ToString("f2")%>)</a><% } %></div>
<div>大小球(<%=dx%>)：
<% if (bookVo.p_islucktwo == 1) { %>已封盘<% } else { %><a href="<%=go%>3">压大球(<%=bookVo.p_big_lu.ToString("f2")%>)</a> <a href="<%=go%>4">压小球(<%=bookVo.p_small_lu.ToString("f2")%>)</a><% } %></div>
<% if (bookVo.p_type == 1) { %><div>标准盘：
<% if (bookVo.p_isluckthr == 1) { %>已封盘<% } else { %><a href="<%=go%>5">主胜(<%=bookVo.p_bzs_lu.ToString("f2")%>)</a> <a href="<%=go%>6">平(<%=bookVo.p_bzp_lu.ToString("f2")%>)</a> <a href="<%=go%>7">客胜(<%=bookVo.p_bzx_lu.ToString("f2")%>)</a><% } %></div><% } %>
<div>赔率为你锁定120秒。</div>
<div><a href="ball_list.aspx?<%=q%>&amp;ptype=<%=ptype%>&amp;page=<%=page%>">返回赛事</a> | <a href="userbet_list.aspx?<%=q%>&amp;touserid=<%=userid%>">我的投注</a> | <a href="index.aspx?<%=q%>">足球竞猜</a></div>
</body></html>
