<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.admin_Book_List" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>赛事管理</title></head><body>
<h3>赛事管理</h3>
<div><a href="add.aspx?<%=q%>&amp;id=0&amp;ptype=1">添加中文盘赛事</a> | <a href="add.aspx?<%=q%>&amp;id=0&amp;ptype=2">添加数字盘赛事</a> | <a href="admin_book_list.aspx?<%=q%>&amp;ptype=3">联赛</a></div>
<form method="get" action="admin_book_list.aspx"><input type="hidden" name="siteid" value="<%=siteid%>"/><input type="hidden" name="classid" value="<%=classid%>"/><input type="hidden" name="sid" value="<%=HttpUtility.HtmlAttributeEncode(sid)%>"/>
ID或球队：<input name="p_title" value="<%=HttpUtility.HtmlAttributeEncode(p_title)%>"/> 联赛：<input name="title" value="<%=HttpUtility.HtmlAttributeEncode(title)%>"/>
<select name="ptype"><option value="0">全部</option><option value="1"<%=ptype == "1" ? " selected" : ""%>>中文盘</option><option value="2"<%=ptype == "2" ? " selected" : ""%>>数字盘</option></select> <input type="submit" value="搜索"/></form>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div id="list">
<% for (int i = 0; listVo != null && i < listVo.Count; i++) { var b = listVo[i]; string r = q + "&amp;id=" + b.ID + "&amp;ptype=" + b.p_type; %>
<% if (ptype == "3") { %>
<div><%=index + i + 1%>. <a href="admin_book_list.aspx?<%=q%>&amp;title=<%=HttpUtility.UrlEncode(b.p_title)%>"><%=HttpUtility.HtmlEncode(b.p_title)%></a></div>
<% } else { %>
<div><%=index + i + 1%>. ID<%=b.ID%> [<%=HttpUtility.HtmlEncode(b.p_title)%>] <%=HttpUtility.HtmlEncode(b.p_one)%> VS <%=HttpUtility.HtmlEncode(b.p_two)%> <%=b.p_TPRtime.ToString("MM-dd HH:mm")%>
<%=b.p_active == 1 ? "已结算" + b.p_result_one + ":" + b.p_result_two : b.p_active == 2 ? "已作废" : b.p_active == 3 ? "准备结算" : "未开"%><%=b.p_del == 1 ? " 已删除" : ""%><%=b.p_ison == 1 ? " 滚球" : ""%><br/>
<a href="add.aspx?<%=r%>">修改</a> <a href="admin_modify.aspx?<%=r%>">封盘/统计</a> <a href="admin_ison.aspx?<%=r%>">滚球</a> <a href="admin_open.aspx?<%=r%>">开奖</a> <a href="admin_del.aspx?<%=r%>">删除</a> <a href="admin_user_bet.aspx?<%=r%>">投注</a></div>
<% } } %>
<% if (listVo != null && listVo.Count == 0) { %><div>暂无记录</div><% } %>
</div>
<%=linkURL%>
<div><a href="ClassConfigAll.aspx?<%=q%>">设置</a> | <a href="index.aspx?<%=q%>">足球竞猜</a></div>
</body></html>
