<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.waBao.Rank_list_back" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>挖宝排行返利</title></head><body>
<h3>挖宝排行返利</h3>
<% if (INFO == "OK") { %><div id="info">返利完成，共 <%=listVo == null ? 0 : listVo.Count%> 人：</div>
<% if (listVo != null) foreach (var r in listVo) { %><div class="row"><%=HttpUtility.HtmlEncode(r.nickname)%>(<%=r.userid%>) 榜上 <%=r.rankMoney%>，返 <%=HttpUtility.HtmlEncode(per)%>%</div><% } %>
<% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<form method="post" action="rank_list_back.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/>
<div>排行榜：<select name="type"><option value="1">赢家榜</option><option value="2">输家榜</option><option value="0">次数榜</option></select></div>
<div>前几名：<input name="num" value="10"/></div>
<div>返还比率(%，按输赢额)：<input name="per" value="10"/></div>
<div>通知内容：<input name="message" value="挖宝排行返利[per]%，共[money]币"/></div>
<input type="submit" value="发放"/>
</form>
<div><a href="Rank_list.aspx?<%=q%>">排行榜</a> | <a href="index.aspx?<%=q%>">返回挖宝</a></div>
</body></html>
