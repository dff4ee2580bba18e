<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_Excel_Export" %>
