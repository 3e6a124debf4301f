#!/usr/bin/env bash
# Starts the shop on this machine: builds the site into 004_CoreWeb/src/bin, serves it with
# Debian's fastcgi-mono-server4 (package mono-fastcgi-server4) behind nginx (package nginx-light)
# on 127.0.0.1, with a local SMTP sink, and prints the address. A new site opens the setup wizard.
#
#   ./start.sh          build and (re)start; PORT (8080), FCGI_PORT (9000), SMTP_HOST (127.0.0.1) and
#                       SMTP_PORT (25) may be set
#   ./start.sh stop     stop what ./start.sh started
#
# Logs and pid files: $RUN_DIR (/tmp/nortenia-site). Site log: 004_CoreWeb/src/App_Data/Logs.
# Mails sent by the shop land in 004_CoreWeb/src/App_Data/Mail as .eml files.
set -euo pipefail

ROOT="$(cd "$(dirname "$0")" && pwd)"
SITE="$ROOT/004_CoreWeb/src"
RUN="${RUN_DIR:-/tmp/nortenia-site}"
PORT="${PORT:-8080}"
FCGI_PORT="${FCGI_PORT:-9000}"
SMTP_HOST="${SMTP_HOST:-127.0.0.1}"
SMTP_PORT="${SMTP_PORT:-25}"

stop() {
  if [ -f "$RUN/nginx.pid" ]; then
    local pid
    pid="$(cat "$RUN/nginx.pid")"
    kill -QUIT "$pid" 2>/dev/null || true
    while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
  fi
  for name in fastcgi smtp; do
    if [ -f "$RUN/$name.pid" ]; then
      # each was started by setsid as the leader of its own process group
      kill -- "-$(cat "$RUN/$name.pid")" 2>/dev/null || true
      rm -f "$RUN/$name.pid"
    fi
  done
  rm -f "$RUN/nginx.pid"
}

if [ "${1:-}" = "stop" ]; then
  stop
  echo "stopped"
  exit 0
fi

for tool in dotnet nginx fastcgi-mono-server4; do
  command -v "$tool" >/dev/null || { echo "missing: $tool (apt-get install nginx-light mono-fastcgi-server4 mono-complete)" >&2; exit 1; }
done

stop
mkdir -p "$RUN" "$SITE/App_Data/Logs" "$SITE/App_Data/Mail"

echo "building the site into $SITE/bin ..."
dotnet build "$ROOT/004_CoreWeb/Core.Web.csproj" -nologo -v q -clp:NoSummary
# The local run's database: the SQL Server stand-in (stubs/SqlServer), named in nortenia.config.
dotnet build "$ROOT/stubs/SqlServer/SqlServer.csproj" -nologo -v q -clp:NoSummary
cp "$ROOT/stubs/SqlServer/bin/Debug/SqlServer.dll" "$SITE/bin/"
sed -i 's|type="norteNia.DAL.Common.MsSqlDbFactory, norteNia.DAL"|type="SqlServer.SqliteDbFactory, SqlServer"|' "$SITE/nortenia.config"

# jQuery and its plug-ins for the pages, from the npm registry (again when package-lock.json changes)
if [ ! -f "$SITE/node_modules/jquery/dist/jquery.min.js" ] || [ "$SITE/package-lock.json" -nt "$SITE/node_modules/.package-lock.json" ]; then
  (cd "$SITE" && npm ci --no-audit --no-fund >/dev/null) || echo "warning: npm could not install jquery" >&2
fi
# The category reorder page (CategoryReorderTree) loads jQuery UI as Files/js/ui.core.js (the parts
# sortable rests on) and Files/js/ui.sortable.js.
UI="$SITE/node_modules/jquery-ui/ui"
if [ -f "$UI/widgets/sortable.js" ]; then
  cat "$UI/version.js" "$UI/data.js" "$UI/ie.js" "$UI/scroll-parent.js" "$UI/widget.js" "$UI/widgets/mouse.js" >"$SITE/Files/js/ui.core.js"
  cp "$UI/widgets/sortable.js" "$SITE/Files/js/ui.sortable.js"
fi

# SMTP sink: accepts every mail and writes it to App_Data/Mail
setsid python3 - "$SMTP_HOST" "$SMTP_PORT" "$SITE/App_Data/Mail" >"$RUN/smtp.log" 2>&1 <<'EOF' &
import os, socketserver, sys, time

host, port, folder = sys.argv[1], int(sys.argv[2]), sys.argv[3]

class Session(socketserver.StreamRequestHandler):
    def reply(self, text):
        self.wfile.write((text + "\r\n").encode())

    def handle(self):
        self.reply("220 localhost SMTP sink")
        data = None
        for line in self.rfile:
            if data is not None:
                if line.rstrip(b"\r\n") == b".":
                    name = os.path.join(folder, "%d.eml" % time.time_ns())
                    with open(name, "wb") as mail:
                        mail.write(b"".join(data))
                    data = None
                    self.reply("250 OK")
                else:
                    data.append(line[1:] if line.startswith(b"..") else line)
                continue
            verb = line[:4].decode("ascii", "replace").upper()
            if verb == "DATA":
                data = []
                self.reply("354 End data with <CR><LF>.<CR><LF>")
            elif verb == "QUIT":
                self.reply("221 Bye")
                return
            else:
                self.reply("250 OK")

socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer((host, port), Session).serve_forever()
EOF
echo $! >"$RUN/smtp.pid"

# The ASP.NET application server; MONO_IOMAP=all lets the code's "Setup\CoreCreate.sql" paths resolve.
(cd "$SITE"; MONO_IOMAP=all setsid fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FCGI_PORT" \
  >"$RUN/fastcgi.log" 2>&1 </dev/null & echo $! >"$RUN/fastcgi.pid")

cat >"$RUN/nginx.conf" <<EOF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 256; }
http {
    include /etc/nginx/mime.types;
    default_type application/octet-stream;
    access_log $RUN/nginx-access.log;
    client_body_temp_path $RUN/client_body;
    proxy_temp_path $RUN/proxy;
    fastcgi_temp_path $RUN/fastcgi_temp;
    uwsgi_temp_path $RUN/uwsgi;
    scgi_temp_path $RUN/scgi;
    client_max_body_size 50m;
    fastcgi_read_timeout 600s;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        # Static files; the code names their folders in either case (admin/files/, Admin/Files/).
        # The friendly addresses the code builds, mapped to the physical pages.
        include $SITE/../rewrites/*.conf;
        location ~* ^/admin/files/(.*)\$ { alias $SITE/Admin/Files/\$1; }
        location ~* ^/files/(.*)\$ { alias $SITE/Files/\$1; }
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
EOF
nginx -c "$RUN/nginx.conf"

for _ in $(seq 1 60); do
  (exec 3<>"/dev/tcp/127.0.0.1/$FCGI_PORT") 2>/dev/null && break
  sleep 1
done

echo "The shop runs at http://127.0.0.1:$PORT/  (a new site opens the setup wizard: http://127.0.0.1:$PORT/Admin/Setup.aspx)"
echo "Stop it with: $0 stop"
