<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.add" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   Func<string, string> A = HttpUtility.HtmlAttributeEncode; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title><%=id == "0" ? "添加赛事" : "修改赛事"%></title></head><body>
<h3><%=id == "0" ? "添加" : "修改"%><%=ptype == "1" ? "中文盘" : "数字盘"%>赛事</h3>
<% if (INFO == "ADDOK") { %><div id="info">添加成功！</div><% } else if (INFO == "UPDATEOK") { %><div id="info">修改成功！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<form method="post" action="add.aspx?<%=q%>">
<input type="hidden" name="action" value="add"/><input type="hidden" name="id" value="<%=id%>"/><input type="hidden" name="ptype" value="<%=ptype%>"/>
<div>联赛：<input name="p_title" value="<%=A(bookVo.p_title)%>"/></div>
<div>比赛时间：<input name="p_TPRtime" value="<%=bookVo.p_TPRtime.ToString("yyyy-MM-dd HH:mm")%>"/></div>
<div>主队：<input name="p_one" value="<%=A(bookVo.p_one)%>"/> 赔率：<input name="p_one_lu" value="<%=bookVo.p_one_lu%>"/></div>
<div>客队：<input name="p_two" value="<%=A(bookVo.p_two)%>"/> 赔率：<input name="p_two_lu" value="<%=bookVo.p_two_lu%>"/></div>
<div>让球盘口：<input name="p_pk" value="<%=bookVo.p_pk%>"/><% if (ptype == "1") { %> <select name="p_pn"><option value="0">主队让球</option><option value="1"<%=bookVo.p_pn == 1 ? " selected" : ""%>>主队受让</option></select><% } %></div>
<div>大小球盘口：<input name="p_dx_pk" value="<%=bookVo.p_dx_pk%>"/> 大球赔率：<input name="p_big_lu" value="<%=bookVo.p_big_lu%>"/> 小球赔率：<input name="p_small_lu" value="<%=bookVo.p_small_lu%>"/></div>
<% if (ptype == "1") { %><div>标准盘 主胜：<input name="p_bzs_lu" value="<%=bookVo.p_bzs_lu%>"/> 平：<input name="p_bzp_lu" value="<%=bookVo.p_bzp_lu%>"/> 客胜：<input name="p_bzx_lu" value="<%=bookVo.p_bzx_lu%>"/></div><% } %>
<div>滚球：<select name="p_ison"><option value="0">否</option><option value="1"<%=bookVo.p_ison == 1 ? " selected" : ""%>>是</option></select></div>
<input type="submit" value="保存"/>
</form>
<div><a href="admin_book_list.aspx?<%=q%>">赛事管理</a></div>
</body></html>
