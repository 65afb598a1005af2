<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.app" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; string qi = q + "&amp;id=" + id; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>家族功能</title></head><body>
<h3>家族功能</h3>
<div><a href="my.aspx?<%=qi%>">家族主页</a> | <a href="joinclan.aspx?<%=qi%>">申请加入</a> | <a href="<%=http_start%>games/clan/user_out.aspx?<%=qi%>">退出家族</a></div>
<div><a href="chat_list.aspx?<%=qi%>">家族聊天室</a> | <a href="chat_list_add.aspx?<%=qi%>&amp;touserid=<%=touserid%>">发言</a> | <a href="user_list.aspx?<%=qi%>&amp;type=0">成员</a> | <a href="myinfo.aspx?<%=q%>&amp;touserid=<%=touserid%>">会员的家族</a></div>
<div><a href="buypower.aspx?<%=qi%>">购买能量</a> | <a href="user_pk_List.aspx?<%=qi%>">争霸场</a> | <a href="rule.aspx?<%=qi%>">家族规则</a> | <a href="showadmin.aspx?<%=qi%>">家族管理员</a></div>
<div>族长管理：<a href="user_join_List.aspx?<%=qi%>">审核成员</a> | <a href="setClan.aspx?<%=qi%>">家族设置</a> | <a href="buyPowerAdmin.aspx?<%=qi%>">为全族购买能量</a> | <a href="<%=http_start%>games/clan/user_del_clan.aspx?<%=qi%>">解除或转让家族</a></div>
<div><a href="main.aspx?<%=q%>">家族首页</a></div>
</body></html>
