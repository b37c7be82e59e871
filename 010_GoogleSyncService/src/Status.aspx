<%@ Page Language="C#" AutoEventWireup="true" Inherits="GoogleSyncService.Status" %>
