// Stand-in for the Bdev.Net.Dns client library, which can't be had.
// Its calls are handed on to the DnsClient package, which asks the server the caller names (port 53).
using System.Collections.Generic;
using System.Net;
using DnsClient;
using DnsClient.Protocol;

namespace Bdev.Net.Dns
{
    /// <summary>The kinds of record that can be asked for.</summary>
    public enum DnsType
    {
        A = 1,
        NS = 2,
        SRV = 33
    }

    /// <summary>The classes of record that can be asked for.</summary>
    public enum DnsClass
    {
        IN = 1
    }

    /// <summary>One question of a request: a name, a record type and a class.</summary>
    public class Question
    {
        internal string Domain;
        internal DnsType Type;
        internal DnsClass Class;

        /// <summary>Creates a question.</summary>
        public Question(string domain, DnsType type, DnsClass dnsClass)
        {
            Domain = domain;
            Type = type;
            Class = dnsClass;
        }
    }

    /// <summary>The questions to send to a DNS server.</summary>
    public class Request
    {
        internal List<Question> Questions = new List<Question>();

        /// <summary>Adds a question to the request.</summary>
        public void AddQuestion(Question question)
        {
            Questions.Add(question);
        }
    }

    /// <summary>One record of an answer; Record is an NSRecord, ANameRecord or SRVRecord.</summary>
    public class Answer
    {
        /// <summary>Gets the record's type.</summary>
        public DnsType Type { get; internal set; }

        /// <summary>Gets the record.</summary>
        public object Record { get; internal set; }
    }

    /// <summary>The server's answers to a request.</summary>
    public class Response
    {
        /// <summary>Gets the answers.</summary>
        public Answer[] Answers { get; internal set; }
    }

    /// <summary>A name server record.</summary>
    public class NSRecord
    {
        /// <summary>Gets the name server's name.</summary>
        public string DomainName { get; internal set; }
    }

    /// <summary>An address record.</summary>
    public class ANameRecord
    {
        /// <summary>Gets the address.</summary>
        public IPAddress IPAddress { get; internal set; }
    }

    /// <summary>A service record.</summary>
    public class SRVRecord
    {
        /// <summary>Gets the name of the host that offers the service.</summary>
        public string DomainName { get; internal set; }

        /// <summary>Gets the port of the service.</summary>
        public int Port { get; internal set; }
    }

    /// <summary>Sends requests to a DNS server.</summary>
    public static class Resolver
    {
        /// <summary>Asks a DNS server the questions of a request.</summary>
        /// <param name="request">The questions.</param>
        /// <param name="dnsServer">The server's address (port 53).</param>
        /// <returns>The answers of the kinds this library knows.</returns>
        public static Response Lookup(Request request, IPAddress dnsServer)
        {
            LookupClientOptions options = new LookupClientOptions(new NameServer(dnsServer, 53));
            options.UseCache = false;
            LookupClient client = new LookupClient(options);

            List<Answer> answers = new List<Answer>();
            foreach (Question question in request.Questions)
            {
                IDnsQueryResponse response = client.Query(question.Domain, (QueryType)question.Type, (QueryClass)question.Class);
                foreach (DnsResourceRecord record in response.Answers)
                {
                    if (record is NsRecord)
                        answers.Add(new Answer { Type = DnsType.NS, Record = new NSRecord { DomainName = ((NsRecord)record).NSDName.Value.TrimEnd('.') } });
                    else if (record is ARecord)
                        answers.Add(new Answer { Type = DnsType.A, Record = new ANameRecord { IPAddress = ((ARecord)record).Address } });
                    else if (record is SrvRecord)
                        answers.Add(new Answer { Type = DnsType.SRV, Record = new SRVRecord { DomainName = ((SrvRecord)record).Target.Value.TrimEnd('.'), Port = ((SrvRecord)record).Port } });
                }
            }
            return new Response { Answers = answers.ToArray() };
        }

        /// <summary>Asks a DNS server for the service records of a name.</summary>
        public static SRVRecord[] SRVLookup(string name, IPAddress dnsServer)
        {
            Request request = new Request();
            request.AddQuestion(new Question(name, DnsType.SRV, DnsClass.IN));

            List<SRVRecord> records = new List<SRVRecord>();
            foreach (Answer answer in Lookup(request, dnsServer).Answers)
            {
                if (answer.Type == DnsType.SRV)
                    records.Add((SRVRecord)answer.Record);
            }
            return records.ToArray();
        }
    }
}
