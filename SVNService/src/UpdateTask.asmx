<%@ WebService Language="C#" CodeBehind="UpdateTask.asmx.cs" Class="SVNService.UpdateTaskService" %>
