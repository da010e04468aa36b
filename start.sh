#!/usr/bin/env bash
# Builds the site, then hosts EnumDetail in Mono's ASP.NET: fastcgi-mono-server4 behind
# nginx, both on 127.0.0.1, in the foreground; both end when this script ends.
# Settings: PORT, the web port (8080); WMI_DATA, the data file of the WMI stand-in (a copy of
# stubs/SampleData.xml for this run); SITE, the site root (EnumDetail); NO_BUILD=1 skips the build.
set -eu
cd "$(dirname "$0")"
PORT=${PORT:-8080}
SITE=$(realpath "${SITE:-EnumDetail}")
[ -n "${NO_BUILD:-}" ] || dotnet build EnumDetail/EnumDetail.csproj -nologo -v q
run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 143' TERM INT
[ -n "${WMI_DATA:-}" ] || { WMI_DATA=$run/SampleData.xml; cp stubs/SampleData.xml "$WMI_DATA"; }
export WMI_DATA=$(realpath "$WMI_DATA")
# Mono's emulation of the registry: the log subtype file that ObjectInfo reads below version 300
export MONO_REGISTRY_PATH=$run/registry
key=$MONO_REGISTRY_PATH/LocalMachine/software/fennevel/swimmanager
mkdir -p "$key"
cat > "$key/values.xml" <<EOF
<values><value name="SubtypeInformationFile" type="string">$(realpath stubs/SubtypeInfo.csv)</value></values>
EOF
cat > "$run/nginx.conf" <<EOF
daemon off;
user root;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
	access_log off;
	client_body_temp_path $run/body;
	fastcgi_temp_path $run/fastcgi;
	server {
		listen 127.0.0.1:$PORT;
		root $SITE;
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_param PATH_INFO "";
			fastcgi_pass unix:$run/fastcgi.sock;
		}
	}
}
EOF
fastcgi-mono-server4 /applications=/:"$SITE" /socket=unix:"$run/fastcgi.sock" &
nginx -c "$run/nginx.conf" -p "$run" &
wait -n
