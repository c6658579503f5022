<%@ WebHandler Language="C#" CodeBehind="viewSafetyBlt.ashx.cs" Class="helloWorld.Users.viewSafetyBlt" %>
