<%-- Stand-in for the remote server: the Sampler service (stubs/Server/Services/WSSampler.cs). --%>
<%@ WebService Class="STGServer.Services.WSSampler, STGServer.Services" %>
