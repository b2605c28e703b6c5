<%@ WebService Language="C#" Class="SourceCode.WebDesigner.Process.SA.ProcessDataService" %>
