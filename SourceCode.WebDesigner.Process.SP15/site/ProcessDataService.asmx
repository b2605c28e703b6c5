<%@ WebService Language="C#" Class="SourceCode.WebDesigner.Process.SP15.ProcessDataService" %>
