// Stand-ins for Unity's AndroidJavaObject, AndroidJavaClass and AndroidJavaException, standing in for
// the device with just the Java classes and members the game calls: UnityPlayer.currentActivity, the
// activity's getPackageManager, getPackageName and startActivity (prints the intent: the share sheet),
// PackageManager.getPackageInfo(..).versionName, android.content.Intent, android.net.Uri.fromFile and
// java.io.File.exists. Any other class or member throws an AndroidJavaException, as JNI would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public sealed class AndroidJavaException : Exception
    {
        internal AndroidJavaException(string message)
            : base(message)
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(className, true)
        {
            if (className != UnityPlayer && className != Intent && className != Uri)
                throw new AndroidJavaException($"java.lang.ClassNotFoundException: {className}");
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal const string UnityPlayer = "com.unity3d.player.UnityPlayer";
        internal const string Activity = "com.unity3d.player.UnityPlayerActivity";
        internal const string PackageManager = "android.app.ApplicationPackageManager";
        internal const string PackageInfo = "android.content.pm.PackageInfo";
        internal const string Intent = "android.content.Intent";
        internal const string Uri = "android.net.Uri";
        internal const string File = "java.io.File";
        private const string String = "java.lang.String";

        private static readonly Dictionary<string, string> IntentConstants = new Dictionary<string, string>
        {
            { "ACTION_SEND", "android.intent.action.SEND" },
            { "EXTRA_SUBJECT", "android.intent.extra.SUBJECT" },
            { "EXTRA_TITLE", "android.intent.extra.TITLE" },
            { "EXTRA_TEXT", "android.intent.extra.TEXT" },
            { "EXTRA_STREAM", "android.intent.extra.STREAM" }
        };

        private readonly string className;
        private readonly bool isClass;

        // The Java object's state: an intent's action, type and extras, a file's path, a uri's text,
        // a package info's version name.
        private string action;
        private string type;
        private readonly List<KeyValuePair<string, object>> extras = new List<KeyValuePair<string, object>>();
        private string value;
        private bool disposed;

        public AndroidJavaObject(string className, params object[] args)
            : this(className, false)
        {
            args = args ?? new object[0];
            if (className == Intent && args.Length == 0) return;
            if (className == File && Matches(args, String))
            {
                if (args[0] == null) throw new AndroidJavaException("java.lang.NullPointerException");
                value = (string)args[0];
                return;
            }

            if (className != Intent && className != File)
                throw new AndroidJavaException($"java.lang.ClassNotFoundException: {className}");
            throw NoSuchMethod("<init>", args, typeof(void), false);
        }

        internal AndroidJavaObject(string className, bool isClass)
        {
            this.className = className;
            this.isClass = isClass;
        }

        private AndroidJavaObject(string className, string value)
            : this(className, false)
        {
            this.value = value;
        }

        // Releases the object: any later call on it throws.
        public void Dispose()
        {
            disposed = true;
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, args ?? new object[0], typeof(void));
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return (ReturnType)Invoke(methodName, args ?? new object[0], typeof(ReturnType));
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            args = args ?? new object[0];
            if (className == Uri && methodName == "fromFile" && typeof(ReturnType) == typeof(AndroidJavaObject) && Matches(args, File))
                return (ReturnType)(object)new AndroidJavaObject(Uri, FileUri(((AndroidJavaObject)args[0]).value));

            throw NoSuchMethod(methodName, args, typeof(ReturnType), true);
        }

        public FieldType Get<FieldType>(string fieldName)
        {
            if (disposed) throw new ObjectDisposedException(className);
            if (!isClass && className == PackageInfo && fieldName == "versionName" && typeof(FieldType) == typeof(string))
                return (FieldType)(object)value;

            throw NoSuchField(fieldName, typeof(FieldType), false);
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (className == UnityPlayer && fieldName == "currentActivity" && typeof(FieldType) == typeof(AndroidJavaObject))
                return (FieldType)(object)new AndroidJavaObject(Activity, false);

            string constant;
            if (className == Intent && typeof(FieldType) == typeof(string) && IntentConstants.TryGetValue(fieldName, out constant))
                return (FieldType)(object)constant;

            throw NoSuchField(fieldName, typeof(FieldType), true);
        }

        private object Invoke(string methodName, object[] args, Type returns)
        {
            if (disposed) throw new ObjectDisposedException(className);
            if (!isClass)
            {
                var member = className + "." + methodName;
                var returnsObject = returns == typeof(AndroidJavaObject);

                if (member == Intent + ".setAction" && returnsObject && Matches(args, String))
                {
                    action = (string)args[0];
                    return this;
                }

                if (member == Intent + ".setType" && returnsObject && Matches(args, String))
                {
                    type = (string)args[0];
                    return this;
                }

                if (member == Intent + ".putExtra" && returnsObject && (Matches(args, String, String) || Matches(args, String, Uri)))
                {
                    var key = (string)args[0];
                    extras.RemoveAll(o => o.Key == key);
                    extras.Add(new KeyValuePair<string, object>(key, args[1]));
                    return this;
                }

                if (member == Activity + ".getPackageManager" && returnsObject && Matches(args))
                    return new AndroidJavaObject(PackageManager, false);

                if (member == Activity + ".getPackageName" && returns == typeof(string) && Matches(args))
                    return Application.identifier;

                if (member == Activity + ".startActivity" && returns == typeof(void) && Matches(args, Intent))
                {
                    ((AndroidJavaObject)args[0]).PrintIntent();
                    return null;
                }

                // Only this app's own package is known in this stub, and the flags argument is not
                // used. Android's PackageManager answers for any installed package and reads the
                // flags to decide what the info holds.
                if (member == PackageManager + ".getPackageInfo" && returnsObject && Matches(args, String, "int"))
                {
                    var packageName = (string)args[0];
                    if (packageName != Application.identifier)
                        throw new AndroidJavaException($"android.content.pm.PackageManager$NameNotFoundException: {packageName}");
                    return new AndroidJavaObject(PackageInfo, Application.version);
                }

                if (member == File + ".exists" && returns == typeof(bool) && Matches(args))
                    return System.IO.File.Exists(value) || Directory.Exists(value);
            }

            throw NoSuchMethod(methodName, args, returns, false);
        }

        private void PrintIntent()
        {
            var builder = new StringBuilder("Android: startActivity Intent {");
            if (action != null) builder.Append(" act=").Append(action);
            if (type != null) builder.Append(" typ=").Append(type);
            builder.Append(" }");
            Host.Print(builder.ToString());
            foreach (var extra in extras)
            {
                var extraValue = extra.Value as AndroidJavaObject;
                Host.Print($"  extra {extra.Key}: {(extraValue != null ? extraValue.value : extra.Value)}");
            }
        }

        /// <summary>Uri.fromFile: "file://" and the absolute path, encoded as android.net.Uri encodes a path.</summary>
        private static string FileUri(string path)
        {
            var absolute = Path.IsPathRooted(path) ? path : Path.Combine(Environment.CurrentDirectory, path);
            var builder = new StringBuilder("file://");
            foreach (var b in Encoding.UTF8.GetBytes(absolute))
            {
                var c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || "_-!.~'()*/".IndexOf(c) >= 0)
                    builder.Append(c);
                else
                    builder.Append('%').Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }
            return builder.ToString();
        }

        /// <summary>Whether the arguments have the given Java types (a null argument fits any object type).</summary>
        private static bool Matches(object[] args, params string[] types)
        {
            if (args.Length != types.Length) return false;
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == null ? types[i] == "int" || types[i] == "boolean" : JavaType(args[i].GetType(), args[i]) != types[i]) return false;
            }
            return true;
        }

        private static string JavaType(Type type, object arg = null)
        {
            if (type == typeof(void)) return "void";
            if (type == typeof(string)) return String;
            if (type == typeof(int)) return "int";
            if (type == typeof(long)) return "long";
            if (type == typeof(bool)) return "boolean";
            if (type == typeof(float)) return "float";
            if (type == typeof(double)) return "double";
            var javaObject = arg as AndroidJavaObject;
            if (javaObject != null) return javaObject.className;
            return type == typeof(AndroidJavaObject) ? "java.lang.Object" : type.FullName;
        }

        private AndroidJavaException NoSuchMethod(string methodName, object[] args, Type returns, bool isStatic)
        {
            var parameters = string.Join(", ", args.Select(o => o == null ? "null" : JavaType(o.GetType(), o)));
            return new AndroidJavaException(
                $"java.lang.NoSuchMethodError: no {(isStatic ? "static" : "non-static")} method {JavaType(returns)} {methodName}({parameters}) in class {className}");
        }

        private AndroidJavaException NoSuchField(string fieldName, Type fieldType, bool isStatic)
        {
            return new AndroidJavaException(
                $"java.lang.NoSuchFieldError: no {(isStatic ? "static" : "non-static")} field {JavaType(fieldType)} {fieldName} in class {className}");
        }
    }
}
