<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.happyTen.book_user_win" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string[] names = { "", "选一数投", "选一红投", "任选二", "选二连组", "选二连直", "任选三", "", "", "", "", "", "", "选三前组", "选三前直", "任选四", "任选五" }; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>快乐十分兑奖</title></head><body>
<h3>快乐十分兑奖</h3>
<% if (INFO == "OK") { %><div id="info">兑奖成功！奖金已存入你的账户。</div>
<% } else if (INFO == "NO") { %><div id="info">你没有可以兑奖的中奖注。</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% if (listVo != null) foreach (var b in listVo) { %>
<div class="row">第<%=b.peroid%>期 <%=b.types > 0 && b.types < names.Length ? names[b.types] : b.types.ToString()%>：<%=HttpUtility.HtmlEncode(b.types_content)%> 每注<%=b.betMoney%>×<%=b.num%> 中奖 <%=b.GetMoney%></div>
<% } %>
<% if (listVo != null && listVo.Count > 0) { %><div><a href="book_user_win.aspx?<%=q%>&amp;action=add">全部兑奖</a></div><% } %>
<div><a href="book_list_bet.aspx?<%=q%>&amp;touserid=<%=userid%>">我的下注</a> | <a href="index.aspx?<%=q%>">返回快乐十分</a></div>
</body></html>
