<%@ WebHandler Language="C#" Class="GoogleBase.Stub.Items, GoogleBase.Stub" %>
