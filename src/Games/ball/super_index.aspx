<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.super_index" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>足球串串</title></head><body>
<h3>串串(过关)<%=title != "" ? " - " + HttpUtility.HtmlEncode(title) : ""%></h3>
<div>每单选 <%=min%> 至 <%=max%> 场，每场选一种玩法。已选 <%=selectlistVo == null ? 0 : selectlistVo.Count%> 场，<a href="super_doit.aspx?<%=q%>">查看我的串串单</a></div>
<div><a href="super_index.aspx?<%=q%>">全部</a> | <a href="super_index.aspx?<%=q%>&amp;ptype=1">中文盘</a> | <a href="super_index.aspx?<%=q%>&amp;ptype=2">数字盘</a> | <a href="super_index.aspx?<%=q%>&amp;ptype=3">联赛</a></div>
<form method="get" action="super_index.aspx"><input type="hidden" name="siteid" value="<%=siteid%>"/><input type="hidden" name="classid" value="<%=classid%>"/><input type="hidden" name="sid" value="<%=HttpUtility.HtmlAttributeEncode(sid)%>"/>
联赛：<input name="title" value="<%=HttpUtility.HtmlAttributeEncode(title)%>"/> 球队：<input name="p_one" value="<%=HttpUtility.HtmlAttributeEncode(p_one)%>"/> <input type="submit" value="搜索"/></form>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div id="list">
<% for (int i = 0; listVo != null && i < listVo.Count; i++) { var b = listVo[i]; %>
<% if (ptype == "3") { %>
<div><%=indexs + i + 1%>. <a href="super_index.aspx?<%=q%>&amp;title=<%=HttpUtility.UrlEncode(b.p_title)%>"><%=HttpUtility.HtmlEncode(b.p_title)%></a></div>
<% } else { %>
<div><%=indexs + i + 1%>. [<%=HttpUtility.HtmlEncode(b.p_title)%>] <a href="super_book_View.aspx?<%=q%>&amp;id=<%=b.ID%>&amp;ptype=<%=ptype%>&amp;page=<%=CurrentPage%>"><%=HttpUtility.HtmlEncode(b.p_one)%> VS <%=HttpUtility.HtmlEncode(b.p_two)%></a> <%=b.p_TPRtime.ToString("MM-dd HH:mm")%><%=isSelect(b.ID) ? " (已选)" : ""%></div>
<% } } %>
<% if (listVo != null && listVo.Count == 0) { %><div>暂无可选赛事</div><% } %>
</div>
<%=linkURL%>
<div><a href="super_userbet_list.aspx?<%=q%>&amp;touserid=<%=userid%>">我的串串</a> | <a href="super_userWin_list.aspx?<%=q%>">串串兑奖</a> | <a href="index.aspx?<%=q%>">足球竞猜</a></div>
</body></html>
