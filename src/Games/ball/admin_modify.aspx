<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.admin_modify" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string m = "admin_modify.aspx?" + q + "&amp;id=" + id + "&amp;ptype=" + ptype;
   string u = "admin_userbet_list.aspx?" + q + "&amp;id=" + id + "&amp;searchtype="; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>封盘与投注统计</title></head><body>
<h3>ID<%=bookVo.ID%> <%=HttpUtility.HtmlEncode(bookVo.p_one)%> VS <%=HttpUtility.HtmlEncode(bookVo.p_two)%></h3>
<div>删除标记：<%=bookVo.p_del == 1 ? "已删除 <a href=\"" + m + "&amp;p_del=0\">恢复</a>" : "正常 <a href=\"" + m + "&amp;p_del=1\">标记删除</a>"%></div>
<div>上下盘：<%=bookVo.p_isluckone == 1 ? "已封盘 <a href=\"" + m + "&amp;p_isluckone=0\">开盘</a>" : "开盘中 <a href=\"" + m + "&amp;p_isluckone=1\">封盘</a>"%></div>
<div>大小盘：<%=bookVo.p_islucktwo == 1 ? "已封盘 <a href=\"" + m + "&amp;p_islucktwo=0\">开盘</a>" : "开盘中 <a href=\"" + m + "&amp;p_islucktwo=1\">封盘</a>"%></div>
<div>标准盘：<%=bookVo.p_isluckthr == 1 ? "已封盘 <a href=\"" + m + "&amp;p_isluckthr=0\">开盘</a>" : "开盘中 <a href=\"" + m + "&amp;p_isluckthr=1\">封盘</a>"%></div>
<div id="stats">共 <%=payCount%> 注，投注额 <%=payCountMoney.ToString("0.##")%><br/>
<a href="<%=u%>1">压主队</a> <%=paytype1%> 注 | <a href="<%=u%>2">压客队</a> <%=paytype2%> 注 | <a href="<%=u%>3">大球</a> <%=paytype3%> 注 | <a href="<%=u%>4">小球</a> <%=paytype4%> 注<br/>
<a href="<%=u%>5">主胜</a> <%=paytype5%> 注 | <a href="<%=u%>6">平</a> <%=paytype6%> 注 | <a href="<%=u%>7">客胜</a> <%=paytype7%> 注</div>
<div><a href="admin_user_bet.aspx?<%=q%>&amp;id=<%=id%>">全部投注</a> | <a href="admin_book_list.aspx?<%=q%>">赛事管理</a></div>
</body></html>
