<%@ WebHandler Language="C#" CodeBehind="FileCS.ashx.cs" Class="helloWorld.Users.FileCS" %>
