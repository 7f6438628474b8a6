<%@ Page Language="C#" AutoEventWireup="true" Inherits="JTemplateTest._Default" %>
<%@ Register TagPrefix="jq" TagName="JTemplate" Src="~/Controls/JQuery/JTemplate.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <title>Customers</title>
    <script type="text/javascript" src="node_modules/jquery/dist/jquery.min.js"></script>
    <script type="text/javascript" src="node_modules/jquery-templates/jquery.tmpl.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <jq:JTemplate ID="jtemplate" runat="server" CssClass="grid" Width="600">
            <Template>
                <table>
                    <tr>{{each Columns}}<th>${ColumnTitle}</th>{{/each}}</tr>
                    {{each Rows}}<tr>{{each Values}}<td>${Value}</td>{{/each}}</tr>{{/each}}
                </table>
                <p>Page ${PageIndex + 1} of ${PageNumber}</p>
            </Template>
            <InitializationJavaScript>$(".grid tr:odd").css("background-color", "#eee");</InitializationJavaScript>
        </jq:JTemplate>
        <input type="submit" value="Post back" />
    </form>
</body>
</html>
