<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.info" %>
<% string q = "siteid=" + HttpUtility.UrlEncode(Request.QueryString["siteid"] ?? "") + "&amp;classid=" + HttpUtility.UrlEncode(Request.QueryString["classid"] ?? "") + "&amp;sid=" + HttpUtility.UrlEncode(Request.QueryString["sid"] ?? ""); %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>家族管理</title></head><body>
<h3>家族管理</h3>
<div>家族模块：会员可以创建家族、申请加入家族、在家族聊天室聊天和抢币、购买战斗能量、进入争霸场。</div>
<div>站长在家族参数中设置创建家族的费用、新家族的成员上限、新成员的能量、转让费用、每人最多创建和加入的家族数、每个币兑换的能量。</div>
<div><a href="ClassConfigAll.aspx?<%=q%>">家族参数设置</a> | <a href="main.aspx?<%=q%>">家族首页</a></div>
</body></html>
