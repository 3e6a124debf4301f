<%@ WebService Language="C#" Class="PostcodeAnywhere.Stub.LookupUK, PostcodeAnywhere.Stub" %>
