<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.joinclan" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>申请加入家族</title></head><body>
<h3>申请加入 <%=HttpUtility.HtmlEncode(bookVo.clan_name)%></h3>
<% if (INFO == "OK") { %><div id="info">申请已提交，扣除加入费用 <%=bookVo.clan_joinmoney%> <%=siteVo.sitemoneyname%>，请等待族长审核。</div>
<% } else if (INFO == "NUMBER") { %><div id="info">申请理由不能为空！</div>
<% } else if (INFO == "NOMONEY") { %><div id="info">你的<%=siteVo.sitemoneyname%>不够加入费用 <%=bookVo.clan_joinmoney%>！</div>
<% } else if (INFO == "MAXCLAN") { %><div id="info">每人最多加入 <%=configVo != null ? configVo.maxclanadd : 0%> 个家族，你已达上限！</div>
<% } else if (INFO == "HASEXIT") { %><div id="info">你已经是本家族成员，或已经申请过了，请等待审核！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div>加入费用：<%=bookVo.clan_joinmoney%> <%=siteVo.sitemoneyname%>（申请时扣除，审核不通过退还）</div>
<form method="post" action="joinclan.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="id" value="<%=id%>"/>
<div>申请理由：<input name="remark" value="<%=HttpUtility.HtmlEncode(remark)%>"/></div>
<input type="submit" value="申请加入"/>
</form>
<div><a href="my.aspx?<%=q%>&amp;id=<%=id%>">返回家族</a></div>
</body></html>
