/*
 * Builds a MailMessage with every field set, converts it to a DbMailMessage row and back with one
 * mapper, and prints both so that fields lost or renamed on the round trip show up.
 */
using System;
using TormeRo.Core.Mail;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Mail;

// Maps a mail message to its database row and back through the mapper that ModelMapper hands out.
var modelMapper = new ModelMapper();
// If the registered mapper does not implement this typed interface, the cast throws
// InvalidCastException.
var mapper = (IModelMapper<MailMessage, DbMailMessage>)modelMapper.GetModelMapper(typeof(MailMessage), typeof(DbMailMessage));

var message = new MailMessage
{
    Key = Guid.NewGuid(),
    From = "registry@example.org",
    To = "clinic@example.org",
    Subject = "Weekly report",
    Body = "Twelve new patients were registered.",
    Flags = (MailMessageFlags)1,
    TimeStamp = DateTimeOffset.UtcNow,
    CreationTime = DateTimeOffset.UtcNow
};

// Because the argument is a MailMessage, the typed overload is chosen, so the result needs no
// cast.
DbMailMessage row = mapper.MapToTarget(message);
Console.WriteLine($"Row:    Key={row.Key} FromInfo={row.FromInfo} ToInfo={row.ToInfo} MessageUtc={row.MessageUtc:u} Flags={row.Flags} Subject={row.Subject} Body={row.Body}");

MailMessage back = mapper.MapToSource(row);
Console.WriteLine($"Result: Key={back.Key} From={back.From} To={back.To} TimeStamp={back.TimeStamp:u} Flags={back.Flags} Subject={back.Subject} Body={back.Body}");
