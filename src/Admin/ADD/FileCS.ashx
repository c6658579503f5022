<%@ WebHandler Language="C#" Class="helloWorld.Users.FileCS" %>
