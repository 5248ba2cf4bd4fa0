<%-- Stand-in for the remote server: the Payments service (stubs/Server/Services/WSPayments.cs). --%>
<%@ WebService Class="STGServer.Services.WSPayments, STGServer.Services" %>
