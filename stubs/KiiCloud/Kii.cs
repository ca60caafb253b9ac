// Stand-in for the Kii Cloud SDK and its server (the game's online ranking and sign-in service),
// which can't be had here. In-process: users and buckets live for the life of the process, and
// every callback is called before the call returns. KiiServer is the host's view of the data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace KiiCorp.Cloud.Storage
{
    public delegate void KiiQueryCallback<T>(KiiQueryResult<T> result, Exception exception);
    public delegate void KiiUserCallback(KiiUser user, Exception exception);
    public delegate void KiiObjectCallback(KiiObject obj, Exception exception);

    public class CloudException : Exception
    {
        public CloudException(string message) : base(message) { }
    }

    /// <summary>The server's data, for the host: users, passwords and bucket contents.</summary>
    public static class KiiServer
    {
        internal static readonly Dictionary<string, string> passwords = new Dictionary<string, string>();
        internal static readonly Dictionary<string, List<KiiObject>> buckets = new Dictionary<string, List<KiiObject>>();

        /// <summary>The saved objects of an app bucket, or of a user's bucket ("user/name/bucket").</summary>
        public static IReadOnlyList<KiiObject> Objects(string bucketPath) =>
            buckets.TryGetValue(bucketPath, out var list) ? list : new List<KiiObject>();

        public static void Reset()
        {
            passwords.Clear();
            buckets.Clear();
            Kii.AppId = Kii.AppKey = null;
            KiiUser.CurrentUser = null;
        }
    }

    public static class Kii
    {
        public static string AppId { get; internal set; }
        public static string AppKey { get; internal set; }

        public static void Initialize(string appId, string appKey)
        {
            AppId = appId;
            AppKey = appKey;
        }

        public static KiiBucket Bucket(string bucketName) => new KiiBucket(bucketName);
    }

    public class KiiQuery
    {
        internal string sortField;
        public int Limit { get; set; }
        public void SortByAsc(string field) => sortField = field;
    }

    public class KiiQueryResult<T> : IEnumerable<T>
    {
        readonly List<T> items;
        internal KiiQueryResult(List<T> items) { this.items = items; }
        public int Count => items.Count;
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
        public override string ToString() => $"KiiQueryResult ({items.Count})";
    }

    public class KiiBucket
    {
        internal readonly string path;
        internal KiiBucket(string path) { this.path = path; }

        public KiiObject NewKiiObject() => new KiiObject(path);

        /// <summary>The bucket's objects sorted by the query's field text, at most Limit of them.</summary>
        public void Query(KiiQuery query, KiiQueryCallback<KiiObject> callback)
        {
            IEnumerable<KiiObject> found = KiiServer.Objects(path);
            if (query.sortField != null)
                found = found.OrderBy(o => o.GetString(query.sortField) ?? "", StringComparer.Ordinal);
            if (query.Limit > 0) found = found.Take(query.Limit);
            callback(new KiiQueryResult<KiiObject>(found.ToList()), null);
        }
    }

    public class KiiObject
    {
        readonly string bucketPath;
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        bool saved;

        internal KiiObject(string bucketPath) { this.bucketPath = bucketPath; }

        public object this[string key] { get => fields[key]; set => fields[key] = value; }
        public string GetString(string key) => fields.TryGetValue(key, out var v) ? v?.ToString() : null;

        /// <summary>Stores the object in its bucket; needs a logged-in user.</summary>
        public void Save(KiiObjectCallback callback)
        {
            if (KiiUser.CurrentUser == null)
            {
                callback(this, new CloudException("Saving needs a logged-in user"));
                return;
            }
            if (!saved)
            {
                if (!KiiServer.buckets.TryGetValue(bucketPath, out var list))
                    KiiServer.buckets[bucketPath] = list = new List<KiiObject>();
                list.Add(this);
                saved = true;
            }
            callback(this, null);
        }
    }

    public class KiiUser
    {
        public string Username { get; }
        KiiUser(string name) { Username = name; }

        public static KiiUser CurrentUser { get; internal set; }

        public KiiBucket Bucket(string bucketName) => new KiiBucket("user/" + Username + "/" + bucketName);

        public static Builder BuilderWithName(string name) => new Builder(name);

        public class Builder
        {
            readonly string name;
            internal Builder(string name) { this.name = name; }
            public KiiUser Build() => new KiiUser(name);
        }

        /// <summary>Fails when the name is taken; on success this user is logged in.</summary>
        public void Register(string password, KiiUserCallback callback)
        {
            if (KiiServer.passwords.ContainsKey(Username))
            {
                callback(null, new CloudException("USER_ALREADY_EXISTS: " + Username));
                return;
            }
            KiiServer.passwords[Username] = password;
            CurrentUser = this;
            callback(this, null);
        }

        /// <summary>Fails for an unknown name or a wrong password.</summary>
        public static void LogIn(string name, string password, KiiUserCallback callback)
        {
            if (!KiiServer.passwords.TryGetValue(name, out var stored) || stored != password)
            {
                callback(null, new CloudException("invalid_grant: the user name or password is wrong"));
                return;
            }
            CurrentUser = new KiiUser(name);
            callback(CurrentUser, null);
        }
    }
}
