<%@ Page Language="C#" AutoEventWireup="true" Inherits="GoogleSyncService.Service" %>
