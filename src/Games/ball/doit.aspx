<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.doit" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string[] kinds = { "", "压" + bookVo.p_one + "(上下盘)", "压" + bookVo.p_two + "(上下盘)", "压大球", "压小球", "主胜", "平", "客胜" };
   decimal[] lus = { 0, tVo.p_one_lu, tVo.p_two_lu, tVo.p_big_lu, tVo.p_small_lu, tVo.p_bzs_lu, tVo.p_bzp_lu, tVo.p_bzx_lu };
   int k = Math.Max(0, Array.IndexOf(new string[] { "", "1", "2", "3", "4", "5", "6", "7" }, paytype)); %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>足球竞猜下注</title></head><body>
<h3><%=HttpUtility.HtmlEncode(bookVo.p_one)%> VS <%=HttpUtility.HtmlEncode(bookVo.p_two)%></h3>
<% if (INFO == "OK") { %><div id="result">下注成功！<%=kinds[k] == "" ? "" : HttpUtility.HtmlEncode(kinds[k])%> 投 <%=mymoney%> <%=siteVo.sitemoneyname%></div>
<% } else if (INFO == "NUMBER") { %><div id="result">投注额须在 <%=min%> 至 <%=max%> 之间！</div>
<% } else if (INFO == "NOMONEY") { %><div id="result">你的<%=siteVo.sitemoneyname%>不够！</div>
<% } %>
<% if (INFO != "OK") { %>
<div>玩法：<%=k > 0 ? HttpUtility.HtmlEncode(kinds[k]) + " 赔率 " + lus[k].ToString("f2") : "未选择"%></div>
<div>离封盘还有 <%=leftTime2%> 秒；每注 <%=min%> 至 <%=max%> <%=siteVo.sitemoneyname%>；我有 <%=userVo.money%> <%=siteVo.sitemoneyname%></div>
<form method="post" action="doit.aspx?<%=q%>">
<input type="hidden" name="action" value="goadd"/><input type="hidden" name="id" value="<%=id%>"/><input type="hidden" name="ptype" value="<%=ptype%>"/><input type="hidden" name="page" value="<%=page%>"/><input type="hidden" name="paytype" value="<%=paytype%>"/>
投注额：<input name="mymoney" value="<%=mymoney%>"/> <input type="submit" value="下注"/>
</form>
<% } %>
<div><a href="book_view.aspx?<%=q%>&amp;id=<%=id%>&amp;ptype=<%=ptype%>&amp;page=<%=page%>">返回比赛</a> | <a href="userbet_list.aspx?<%=q%>&amp;touserid=<%=userid%>">我的投注</a> | <a href="index.aspx?<%=q%>">足球竞猜</a></div>
</body></html>
