<%@ Control Language="C#" Inherits="ValtaLor.Business.PageProcess" %>
<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>软件列表 - ValtaLor软件下载 - 软件下载</title>
<meta name="keywords" content="软件,下载" />
<meta name="description" content="ValtaLor软件下载站" />
<link href="/Inc/front.css" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="/Inc/jquery-1.3.2.min.js"></script>
<script type="text/javascript" src="/Inc/front.js"></script>
</head>
<body>
<div id="top"><span id="loginBox"></span></div>
<div id="header">
  <h1 class="logo"><a href="/">ValtaLor软件下载</a></h1>
  <form class="search" action="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>" method="get">
    <input type="text" name="keyWords" class="keywords" /> <input type="submit" value="搜索" /><br />
    <span class="hottags">热门搜索：<%= new ValtaLor.Business.StaticPage().getHotTags() %></span>
  </form>
</div>
<div id="nav"><a href="/">首页</a> <%=new ValtaLor.Business.StaticPage().getTopclass()%><a href="/Soft/Sort.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>">软件分类</a> <a href="/Soft/NewSoft.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>">最近更新</a> <a href="/Soft/TopSoft.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>">下载排行</a></div>
<div id="main">
<div class="chars">按首字母：<a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=A">A</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=B">B</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=C">C</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=D">D</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=E">E</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=F">F</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=G">G</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=H">H</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=I">I</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=J">J</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=K">K</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=L">L</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=M">M</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=N">N</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=O">O</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=P">P</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=Q">Q</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=R">R</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=S">S</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=T">T</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=U">U</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=V">V</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=W">W</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=X">X</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=Y">Y</a> <a href="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>?firstChar=Z">Z</a> </div>
  <table class="softtable">
    <tr><th>软件名称</th><th>软件语言</th><th>授权方式</th><th>更新时间</th><th>下载次数</th><th>评论次数</th></tr>
    <asp:Repeater ID="Repeater1" runat="server">
      <ItemTemplate>
        <tr>
          <td><a href="/Soft<%# Eval("id") %>.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>"><%# Eval("softName") %></a></td>
          <td><%# Eval("softLanguage") %></td>
          <td><%# Eval("rightType") %></td>
          <td><%# Eval("addTime", "{0:yyyy-MM-dd}") %></td>
          <td><%# Eval("downCount") %></td>
          <td><%# Eval("replyCount") %></td>
        </tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <webdiyer:AspNetPager ID="AspNetPager1" runat="server" UrlPaging="true" OnPageChanged="AspNetPager1_PageChanged" />
</div>
<div id="footer">Copyright © ValtaLor <a href="mailto:admin@localhost">联系我们</a></div>
</body>
</html>
 
