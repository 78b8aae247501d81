<%@ Control Language="C#" AutoEventWireup="false" Inherits="LorraVo.SIUsersCounter.SIUsersCounterEdit" %>
