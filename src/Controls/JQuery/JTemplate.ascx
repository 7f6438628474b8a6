<%@ Control Language="C#" AutoEventWireup="true" Inherits="JTemplateTest.Controls.JQuery.JTemplate" %>
<div id="<%= ContainerClientID %>" class="<%= CssClass %>"<% if (Width != -1) { %> style="width:<%= Width %>px"<% } %>></div>
<asp:HiddenField ID="hfJTemplateHtml" runat="server" />
<asp:HiddenField ID="hfDataSource" runat="server" />
<script type="text/javascript">
    $(function () {
        var template = $("#<%= hfJTemplateHtml.ClientID %>").val()
            .replace(/&openingAngledBrackets;/g, "<")
            .replace(/&closingAngledBrackets;/g, ">");
        var data = JSON.parse($("#<%= hfDataSource.ClientID %>").val() || "null");
        $.tmpl(template, data).appendTo("#<%= ContainerClientID %>");
        <%= InitializationJavaScript %>
    });
</script>
