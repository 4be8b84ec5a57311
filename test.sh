#!/usr/bin/env bash
# The test command: builds RenveLio, starts PostgreSQL with db/ and the stand-ins, runs the tests, stops what it started.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/RenveLio.csproj -c Release -nologo -v q -clp:ErrorsOnly
bash stubs/start.sh
trap 'bash stubs/stop.sh' EXIT
bash stubs/make-cert.sh >/dev/null
dotnet test tests/RenveLio.Tests.csproj -nologo
