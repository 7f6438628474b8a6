<%@ WebService Language="C#" Class="JTemplateTest.WebServices.CustomerService" %>
