<%-- Stand-in for the remote SO server: the SO services (stubs/Server/SO/SOMain.cs). --%>
<%@ WebService Class="SOServer.Services.SOMain, SOServer.Services" %>
