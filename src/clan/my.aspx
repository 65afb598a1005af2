<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.my" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; string qi = q + "&amp;id=" + id; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title><%=HttpUtility.HtmlEncode(bookVo.clan_name)%></title></head><body>
<h3><%=HttpUtility.HtmlEncode(bookVo.clan_name)%></h3>
<% if (bookVo.clan_img != "") { %><div><img src="<%=HttpUtility.HtmlAttributeEncode(bookVo.clan_img)%>" alt=""/></div><% } %>
<div>家族ID：<%=bookVo.id%></div>
<div>族长：<%=toUserVo != null ? HttpUtility.HtmlEncode(toUserVo.nickname) : ""%>(ID:<%=bookVo.createid%>)</div>
<div>成员：<a href="user_list.aspx?<%=qi%>&amp;type=0"><%=bookVo.clan_memberCount%></a>/<%=bookVo.clan_maxMemberCount%>人</div>
<div>家族资金：<%=bookVo.clan_money%> <%=siteVo.sitemoneyname%> 积分：<%=bookVo.clan_mark%></div>
<div>加入费用：<%=bookVo.clan_joinmoney%> <%=siteVo.sitemoneyname%> <%=bookVo.clan_join ? "开放加入" : "关闭加入"%></div>
<div>创建时间：<%=bookVo.clan_createdate.ToString("yyyy-MM-dd HH:mm")%></div>
<div>公告：<%=HttpUtility.HtmlEncode(bookVo.clan_notice).Replace("[br]", "<br/>").Replace("[sid]", sid)%></div>
<div><a href="joinclan.aspx?<%=qi%>">申请加入</a> | <a href="<%=http_start%>games/clan/user_out.aspx?<%=qi%>">退出家族</a></div>
<div><a href="chat_list.aspx?<%=qi%>">家族聊天室</a> | <a href="chat_list_add.aspx?<%=qi%>">发言</a> | <a href="user_list.aspx?<%=qi%>&amp;type=0">成员</a> | <a href="user_list.aspx?<%=qi%>&amp;type=1">成员排行</a></div>
<div><a href="buypower.aspx?<%=qi%>">购买能量</a> | <a href="user_pk_List.aspx?<%=qi%>">争霸场</a> | <a href="app.aspx?<%=qi%>">家族功能</a> | <a href="rule.aspx?<%=qi%>">家族规则</a> | <a href="showadmin.aspx?<%=qi%>">家族管理员</a></div>
<div>族长管理：<a href="user_join_List.aspx?<%=qi%>">审核成员(<%=joining%>)</a> | <a href="setClan.aspx?<%=qi%>">家族设置</a> | <a href="buyPowerAdmin.aspx?<%=qi%>">为全族购买能量</a> | <a href="<%=http_start%>games/clan/user_del_clan.aspx?<%=qi%>">解除或转让家族</a></div>
<div><a href="main.aspx?<%=q%>">家族首页</a></div>
</body></html>
