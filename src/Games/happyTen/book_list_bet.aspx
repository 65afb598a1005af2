<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.happyTen.book_list_bet" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string[] names = { "", "选一数投", "选一红投", "任选二", "选二连组", "选二连直", "任选三", "", "", "", "", "", "", "选三前组", "选三前直", "任选四", "任选五" };
   string[] states = { "全部", "未开奖", "已开奖", "未中", "中奖", "中奖未兑", "中奖已兑" }; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>快乐十分下注记录</title></head><body>
<h3>快乐十分下注记录</h3>
<form method="get" action="book_list_bet.aspx"><input type="hidden" name="siteid" value="<%=siteid%>"/><input type="hidden" name="classid" value="<%=classid%>"/><input type="hidden" name="sid" value="<%=HttpUtility.HtmlEncode(sid)%>"/>
年份：<input name="toyear" value="<%=HttpUtility.HtmlEncode(toyear)%>"/> 期号：<input name="content" value="<%=HttpUtility.HtmlEncode(content)%>"/> 会员ID：<input name="touserid" value="<%=HttpUtility.HtmlEncode(touserid)%>"/>
<select name="tostate"><% for (int s = 0; s < states.Length; s++) { string v = s == 0 ? "" : (s - 1).ToString(); %><option value="<%=v%>"<%=v == tostate ? " selected=\"selected\"" : ""%>><%=states[s]%></option><% } %></select>
<input type="submit" value="查询"/></form>
<% if (content != "") { GetLastInfo(toyear, content); %>
<div id="totals">第<%=HttpUtility.HtmlEncode(content)%>期：<%=last_people%> 人下注 <%=last_doit%> 注，共 <%=last_money%>；中奖 <%=last_people_win%> 人 <%=last_doit_win%> 注，奖金 <%=last_money_win%></div>
<% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% long i = index; if (listVo != null) foreach (var b in listVo) { i++; %>
<div class="row"><%=i%>. 第<%=b.peroid%>期 <%=userListVo_IDName != null ? ShowNickName_color(b.userid, b.nickname) : HttpUtility.HtmlEncode(b.nickname)%>(<%=b.userid%>) <%=b.types > 0 && b.types < names.Length ? names[b.types] : b.types.ToString()%>：<%=HttpUtility.HtmlEncode(b.types_content)%> 每注<%=b.betMoney%>×<%=b.num%>
 <% if (b.state == 0) { %>未开奖<% } else if (b.GetMoney > 0) { %>中奖 <%=b.GetMoney%><%=b.attribute == 1 ? "(已兑)" : "(未兑)"%><% } else { %>未中<% } %> <%=b.betTime.ToString("MM-dd HH:mm")%></div>
<% } %>
<%=linkURL%>
<div><a href="index.aspx?<%=q%>">返回快乐十分</a></div>
</body></html>
