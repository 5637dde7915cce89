/*
 * Opens the SQLite file named by the first command-line argument and runs Schema.sql on it. It
 * then writes a settings row, one contact and one project through three DAOs that share that one
 * open connection, and prints what each DAO reads back. The run needs exactly one argument, since
 * args[0] is read unchecked.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using PELDEBEX.ServerCluster.Sync.Clipad;

using (var connection = new SqliteConnection("Data Source=" + args[0]))
{
    connection.Open();

    // The DAOs below query tables by name, so the script from Schema.sql next to the executable
    // runs as a single command before any DAO call.
    using (var command = connection.CreateCommand())
    {
        command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql"));
        command.ExecuteNonQuery();
    }

    var configurationDao = new ClipadConfigurationDao(connection);
    var contactDao = new ClipadContactDao(connection);
    var projectDao = new ClipadProjectDao(connection);

    configurationDao.Save(new ClipadConfiguration { IsEnabled = true, Interval = 15, UserId = Guid.NewGuid() });
    contactDao.Replicate(new ClipadContact { Id = "c1", ClientName = "Acme", LastUpdate = DateTime.Now });
    // HighLot "10" is a positive number, so the Name printed below is expected to read "1, 100,
    // 5-10" and the TicketId "1.100.5-42".
    projectDao.Replicate(new ClipadProject { Id = "42", ClientId = "c1", Boro = "1", Block = "100", Lot = "5", HighLot = "10", LastUpdate = DateTime.Now });

    var configuration = configurationDao.Get();
    Console.WriteLine("Settings: enabled {0}, interval {1}, user {2}", configuration.IsEnabled, configuration.Interval, configuration.UserId);

    // The loaded contact is formatted through its ToString, which ClipadItemTests expects to
    // return ClientName, so this prints the name Acme.
    foreach (var contact in contactDao.LoadAll())
        Console.WriteLine("Contact {0}: {1}, updated {2}", contact.Id, contactDao.Load(contact.Id), contact.LastUpdate);

    foreach (var project in projectDao.LoadAll())
    {
        var loaded = projectDao.Load(project.Id);
        Console.WriteLine("Project {0}: {1}, ticket {2}, updated {3}", project.Id, loaded.Name, loaded.TicketId, project.LastUpdate);
    }

    // The project replicated above has ClientId "c1", so the count behind this call is 1 and it
    // prints True.
    Console.WriteLine("Contact c1 has projects: {0}", projectDao.HasPropertyByClipadContactId("c1"));
}
