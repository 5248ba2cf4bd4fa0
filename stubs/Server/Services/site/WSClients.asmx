<%-- Stand-in for the remote server: the Clients service (stubs/Server/Services/WSClients.cs). --%>
<%@ WebService Class="STGServer.Services.WSClients, STGServer.Services" %>
