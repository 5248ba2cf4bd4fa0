<%-- Stand-in for the remote server: the Assigner service (stubs/Server/Services/WSAssigner.cs). --%>
<%@ WebService Class="STGServer.Services.WSAssigner, STGServer.Services" %>
