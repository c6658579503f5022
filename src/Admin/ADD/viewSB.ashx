<%@ WebHandler Language="C#" Class="helloWorld.Users.viewSafetyBlt" %>
