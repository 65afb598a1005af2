<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.marksix.book_list_bet" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string f = "book_list_bet.aspx?" + q + "&amp;content=" + HttpUtility.UrlEncode(content) + "&amp;touserid=" + HttpUtility.UrlEncode(touserid) + "&amp;toyear=" + HttpUtility.UrlEncode(toyear) + "&amp;tostate="; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩投注记录</title></head><body>
<h3>投注记录</h3>
<form method="get" action="book_list_bet.aspx"><input type="hidden" name="siteid" value="<%=siteid%>"/><input type="hidden" name="classid" value="<%=classid%>"/><input type="hidden" name="sid" value="<%=HttpUtility.HtmlAttributeEncode(sid)%>"/>
年份：<input name="toyear" value="<%=HttpUtility.HtmlAttributeEncode(toyear)%>"/> 期数：<input name="content" value="<%=HttpUtility.HtmlAttributeEncode(content)%>"/> 用户ID：<input name="touserid" value="<%=HttpUtility.HtmlAttributeEncode(touserid)%>"/> <input type="hidden" name="tostate" value="<%=HttpUtility.HtmlAttributeEncode(tostate)%>"/><input type="submit" value="查询"/></form>
<div><a href="<%=f%>">全部</a> | <a href="<%=f%>0">未开奖</a> | <a href="<%=f%>1">已开奖</a> | <a href="<%=f%>2">未中</a> | <a href="<%=f%>3">中奖</a> | <a href="<%=f%>4">未兑奖</a> | <a href="<%=f%>5">已兑奖</a></div>
<% if (BralaRia.ClassManager.Tool.WapTool.IsNumeric(content) && BralaRia.ClassManager.Tool.WapTool.IsNumeric(toyear)) { GetLastInfo(toyear, content); %>
<div id="total"><%=HttpUtility.HtmlEncode(toyear)%>年第<%=content%>期：<%=last_people%>人下注 <%=last_doit%>注，共 <%=last_money%>；<%=last_people_win%>人中奖 <%=last_doit_win%>注，共 <%=last_money_win%></div>
<% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<div id="list">
<% if (listVo != null) { foreach (var b in listVo) { string nick = ShowNickName_color(b.userid, b.nickname); %>
<div><%=index + kk++%>. <%=nick == b.nickname ? HttpUtility.HtmlEncode(nick) : nick%>(<%=b.userid%>) 第<%=b.peroid%>期 <%=GamesClassManager.Tool.MarkSix_TypeName(b.types)%>：<%=HttpUtility.HtmlEncode(b.types_content.TrimStart(','))%> <%=b.num%>注×<%=b.betMoney%>
<% if (b.state == 0) { %>未开奖<% } else if (b.GetMoney > 0) { %>中 <%=b.GetMoney%><%=b.attribute == 1 ? "(已兑)" : "(未兑)"%><% } else { %>未中<% } %> <%=b.betTime%></div>
<% } } %>
</div>
<%=linkURL%>
<div><a href="index.aspx?<%=q%>">返回六合彩</a></div>
</body></html>
