<%-- Stand-in for the remote server: the Billing service (stubs/Server/Services/WSBilling.cs). --%>
<%@ WebService Class="STGServer.Services.WSBilling, STGServer.Services" %>
