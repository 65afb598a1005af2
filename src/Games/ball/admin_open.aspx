<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.admin_open" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>开奖结算</title></head><body>
<h3>开奖：<%=HttpUtility.HtmlEncode(bookVo.p_one)%> VS <%=HttpUtility.HtmlEncode(bookVo.p_two)%></h3>
<% if (INFO == "OK") { %><div id="info">操作成功！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<form method="post" action="admin_open.aspx?<%=q%>">
<input type="hidden" name="action" value="add"/><input type="hidden" name="id" value="<%=id%>"/><input type="hidden" name="ptype" value="<%=ptype%>"/>
<div>比分：主 <input name="resultone" value="<%=bookVo.p_result_one%>"/> : 客 <input name="resulttwo" value="<%=bookVo.p_result_two%>"/></div>
<div><select name="iType"><option value="1">结算</option><option value="2">作废(退回本金)</option><option value="3">准备结算(此时间后的投注退回)</option></select>
时间：<input name="onceTime" value="<%=DateTime.Now.ToString("yyyy-MM-dd HH:mm")%>"/></div>
<input type="submit" value="提交"/>
</form>
<div><a href="admin_user_bet.aspx?<%=q%>&amp;id=<%=id%>">本场投注</a> | <a href="admin_book_list.aspx?<%=q%>">赛事管理</a></div>
</body></html>
