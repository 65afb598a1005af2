<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.rule" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>家族规则</title></head><body>
<h3>家族规则</h3>
<div>1. 创建家族要付站长设定的<%=siteVo.sitemoneyname%>，每人创建和加入的家族数有上限。</div>
<div>2. 申请加入家族时先付家族的加入费用；族长通过后费用进入家族资金，不通过则退还。</div>
<div>3. 族长和家族管理员审核成员、修改家族资料、删除成员和聊天记录；有未审核的申请时不能修改家族资料。</div>
<div>4. 成员可以用<%=siteVo.sitemoneyname%>购买战斗能量，族长可以用家族资金为全族购买能量，平均分给每个成员。</div>
<div>5. 族长不能退出家族，只能转让（要付转让费用）或解除家族。</div>
<div><a href="my.aspx?<%=q%>&amp;id=<%=id%>">返回家族</a> | <a href="main.aspx?<%=q%>">家族首页</a></div>
</body></html>
